/*
 * Forwards ad requests from game code to the static methods of one Java bridge class through
 * Unity's Android interop, creating a fresh AndroidJavaClass handle on every call. The
 * interstitial, native and full-screen video calls are shown only when a random roll passes a
 * caller-supplied threshold. The other calls always reach the bridge. Only getMediaFlag returns a
 * value to C#.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MyAdvertisementManager  {

	public static bool isFirstInGame = true;

	private static Dictionary<string,string> textDic = null;

	/// <summary>
	/// 展示插屏广告
	/// </summary>
	/// <param name="indexborder">0到9的随机数小于该值时弹出</param>
	public static void OnShowInnerAds(int indexborder=0)
	{
		Debug.Log ("sasa--弹出插屏广告：" + indexborder);
		// The integer Random.Range excludes its upper bound, so the roll is 0 to 9. With the
		// default 0 the ad never shows, and 10 or more always shows it. For example, 3 passes on
		// rolls 0, 1 and 2, which is a 30% chance.
		if (Random.Range(0,10) < indexborder)
		{
			{
				AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");  
				jc.CallStatic ("mediaLoadInter");
			}
		}
	}

	/// <summary>
	/// 展示Banner广告
	/// </summary>
	/// <param name="istop">是否显示在顶部</param>
	public static void OnShowBannerAds(bool istop)
	{
		Debug.Log ("sasa--弹出Banner广告：" + istop.ToString());
		{
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge"); 
			// The position flag is passed through to the Java method as its one argument.
			jc.CallStatic ("mediaLoadBanner",istop);
		}
	}

	/// <summary>
	/// 展示原生广告
	/// </summary>
	/// <param name="indexborder">0到9的随机数小于该值时弹出</param>
	public static void OnShowNativeAds(int indexborder=0)
	{
		Debug.Log ("sasa--弹出原生插屏广告：" + indexborder);
		// Uses the same 0–9 roll and threshold as the interstitial call.
		if (Random.Range(0,10) < indexborder)
		{
			{
				AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");  
				jc.CallStatic ("mediaLoadNative");
			}
		}
	}

	/// <summary>
	/// 返回当前媒介的标识
	/// </summary>
	/// <returns>The media flag.</returns>
	public static int OnGetMediaFlag()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");  
		// The Java method's int result comes back as the C# return value.
		return jc.CallStatic<int> ("getMediaFlag");
	}

	/// <summary>
	/// 展示不需确认的视频广告
	/// </summary>
	public static void OnShowVideoAds()
	{
		Debug.Log ("sasa--弹出视频广告：");
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge"); 
			// No random gate here, so every call requests a video.
			jc.CallStatic ("mediaLoadVideo");
	}

	/// <summary>
	/// 展示需确认后才能观看的视频广告
	/// </summary>
	public static void OnShowConfirmVideoAds()
	{
		Debug.Log("sasa--弹出视频广告：");
		{
			AndroidJavaClass jc=new AndroidJavaClass ("org.roid.sharp.ILBridge"); 
			jc.CallStatic ("mediaLoadConfirmVideo");
		}
	}


	/// <summary>
	/// 展示插屏视频
	/// </summary>
	/// <param name="indexborder">0到9的随机数小于该值时弹出</param>
	public static void OnShowScreenVideoAds(int indexborder=0)
	{
		Debug.Log ("sasa--弹出全屏视频广告：" + indexborder);
		if (Random.Range(0,10) < indexborder)
		{
			{
				AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge");  
				jc.CallStatic ("mediaLoadInterVideo");
			}
		}
	}

	/// <summary>
	/// 展示循环Banner广告
	/// </summary>
	/// <param name="istop">仅用于日志输出</param>
	public static void OnShowLoopBannerAds(bool istop)
	{
		Debug.Log ("sasa--弹出LoopBanner广告：" + istop.ToString());
		{
			AndroidJavaClass jc = new AndroidJavaClass ("org.roid.sharp.ILBridge"); 
			// The Java method gets no arguments, so istop only shows up in the log.
			jc.CallStatic ("mediaLoopBanner");
		}
	}
}

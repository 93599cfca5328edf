/*
 * Moves groups of UI rects to banner-aware anchors when the build config reports a banner. Each
 * rect in the three arrays copies anchorMin and anchorMax from its matching template rect. This
 * happens once, in Awake, so the change is made before the layout is first used. Without a banner
 * the authored anchors stay unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIBannerSettings : MonoBehaviour
{
	public RectTransform bannerRect;
	public RectTransform[] itemCanvas;
	public RectTransform[] btnsNextMap;
	public RectTransform[] btnsNextLevel;
	public RectTransform bannerNextMap;
	public RectTransform bannerNextLvl;
	private bool banner;

	void Awake()
	{

		banner = AMConfigsParser.AMBuildParamsInside.hasBanner;
		if (banner)
		{
			foreach (var canvasPos in itemCanvas)
			{
				// Only the anchors are copied; offsets stay as they are, so each rect keeps its
				// margins relative to its new anchor box.
				canvasPos.anchorMax = bannerRect.anchorMax;
				canvasPos.anchorMin = bannerRect.anchorMin;
			}

			foreach (var canvasPos in btnsNextMap)
			{
				canvasPos.anchorMax = bannerNextMap.anchorMax;
				canvasPos.anchorMin = bannerNextMap.anchorMin;
			}

			foreach (var canvasPos in btnsNextLevel)
			{
				canvasPos.anchorMax = bannerNextLvl.anchorMax;
				canvasPos.anchorMin = bannerNextLvl.anchorMin;
			}
		}
	}
}

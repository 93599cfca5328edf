// Stand-in for the publisher's ad SDK (no ad network here): the interstitial and the rewarded video
// "show" at once when the network is up and report the outcome through the SDK's own events
// (Impression, then Success for a rewarded video, then Closed). A bought "no ads" is kept in
// PlayerPrefs under a plain key and stops interstitials (rewarded videos stay). Each show is logged.
using System;
using GarraRo;
using UnityEngine;

namespace AMEvents
{
	public static class Ad
	{
		const string NoAdsKey = "ads_disabled";
		const int RewardAmount = 1;

		static void Raise(Action handlers)
		{
			if (handlers == null) return;
			foreach (Action h in handlers.GetInvocationList())
			{
				try { h(); }
				catch (Exception ex) { Debug.LogException(ex); }
			}
		}

		public static class Banner
		{
			public static bool IsAdDisabled() { return PlayerPrefs.GetInt(NoAdsKey, 0) == 1; }

			public static void DisableAd()
			{
				PlayerPrefs.SetInt(NoAdsKey, 1);
				PlayerPrefs.Save();
				Debug.Log("[Ad] ads disabled");
			}
		}

		public static class Interstitial
		{
			public static event Action Closed;
			public static event Action Impression;

			public static void Show()
			{
				if (Banner.IsAdDisabled()) { Debug.Log("[Ad] interstitial skipped: ads disabled"); return; }
				if (!AMNetwork.IsConnected()) { Debug.Log("[Ad] interstitial skipped: no network"); return; }
				Debug.Log("[Ad] interstitial shown");
				Raise(Impression);
				Raise(Closed);
			}
		}

		public static class RewardedVideo
		{
			public static event Action<int> Success;
			public static event Action Closed;
			public static event Action Impression;

			public static bool IsReady() { return AMNetwork.IsConnected(); }

			public static void Show()
			{
				if (!IsReady()) { Debug.Log("[Ad] rewarded video skipped: no network"); return; }
				Debug.Log("[Ad] rewarded video shown, reward " + RewardAmount);
				Raise(Impression);
				if (Success != null)
					foreach (Action<int> h in Success.GetInvocationList())
					{
						try { h(RewardAmount); }
						catch (Exception ex) { Debug.LogException(ex); }
					}
				Raise(Closed);
			}
		}
	}
}

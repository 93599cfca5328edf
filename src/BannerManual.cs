/*
 * Shows an interstitial ad on request unless ads are disabled, reports ad shows and closes to
 * analytics, and pauses an unfinished level on focus changes or when the ad is closed.
 */
using UnityEngine;

public class BannerManual : MonoBehaviour {
    bool watchAd;

#region Events and Subscriptions
    private void Awake()
    {
    }

    void OnEnable()
    {
        // Added in OnEnable and removed in OnDisable, so each enabled instance reports a closed ad
        // once.
        AMEvents.Ad.Interstitial.Closed += AnalyticsGame.VideoWatched;
        AMEvents.Ad.Interstitial.Closed += OnCross;
    }

    void OnDisable()
    {
        AMEvents.Ad.Interstitial.Impression -= OnCross;
        AMEvents.Ad.Interstitial.Closed -= OnCross;
        AMEvents.Ad.Interstitial.Closed -= AnalyticsGame.VideoWatched;
    }
#endregion

    public void ShowBanner()
    {
        if (AMEvents.Ad.Banner.IsAdDisabled()) return;

        AMEvents.Ad.Interstitial.Show();
        AnalyticsGame.ShowADS ();
    }

    //Если выкинуло из игры
    void OnApplicationFocus()
    {
        if (!GameController.Instance.FinishStatus) NGameMenu.Instance.OnPauseButton_Click();
    }

    //При закрытии ФС
    public void OnCross()
    {
        // The pause only happens while the level is unfinished, so closing an ad on the finish
        // screen leaves it untouched.
        if (!GameController.Instance.FinishStatus)
        NGameMenu.Instance.OnPauseButton_Click();
    }
}

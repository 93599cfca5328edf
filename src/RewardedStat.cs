/*
 * A menu window for watching a rewarded video for GoldProfit gold. OpenWindow hides the level
 * container, shows the window and checks the connection every second. Each check toggles the watch
 * button and the no-internet or not-loaded notice. GetReward subscribes FinishReward to the ad's
 * Success for that attempt. FinishReward grants the gold, stores the current local time, starts
 * the reward timer and closes the window. Close runs directly or on the ad's Closed event. It
 * unsubscribes, restores the level container and stops the checks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RewardedStat : MonoBehaviour {

    public static RewardedStat Instance;

    [Header("Windows:")]
    public GameObject LevelContainer;
    public GameObject WindowReward;
    public GameObject WindowStat;
    public GameObject Canvas;

    [Header("RewardWindow:")]
    public Text MainLeftLvl;
    public Text MainText;
    public Text CurrentPoint;
    public Text TargetPoint;
    public Image FillGreen;
    public Image[] Pers;

    [Header("InfoWindow:")]
    public Text currentPointInfo;
    public Text targetPointInfo;

    [Header("Localize:")]
    public Text Description;
    public Text DescBtn;

    [Header("Сколько даем за ревард:")]
    public int GoldProfit;

    [Header("Тестовая работа Reward:")]
    public bool Test;
    public bool isInet;
    public bool readyRwd;

    [Header("Элементы для отключения:")]
    public GameObject BtnWatch;
    public GameObject NoneAccess;
    public GameObject RewardNotLoad;
    public GameObject NoInet;

    void Start()
	{
        // Both texts use the same localized format, filled with GoldProfit.
        Description.text = string.Format(Localizator.GetString("more_gold1"),GoldProfit.ToString());
        DescBtn.text = string.Format(Localizator.GetString("more_gold1"), GoldProfit.ToString());

        AMEvents.Ad.RewardedVideo.Closed += Close;
    }

    void OnDisable()
    {
        AMEvents.Ad.RewardedVideo.Success -= FinishReward;
        AMEvents.Ad.RewardedVideo.Closed -= Close;
    }

    public void OpenWindow()
    {
        SoundPlayer.Instance.PlayClick();

        LevelContainer.SetActive(false);
        Canvas.SetActive(true);

        WindowReward.SetActive(true);

        // Starts at once and repeats each second until Close cancels it.
        InvokeRepeating("CheckConnect", 0, 1f);

        AnalyticsGame.Reward_video_Open();
    }

    void CheckConnect()
    {
        if (GarraRo.AMNetwork.IsConnected())
        {
            // When online with no ad ready, the not-loaded notice shows; when offline, the
            // no-internet notice shows instead.
            if (AMEvents.Ad.RewardedVideo.IsReady())
            {
                BtnWatch.SetActive(true);
                NoneAccess.SetActive(false);
            }
            else
            {
                BtnWatch.SetActive(false);
                NoneAccess.SetActive(true);
                RewardNotLoad.SetActive(true);
                NoInet.SetActive(false);
            }
        }
        else
        {
            BtnWatch.SetActive(false);
            NoneAccess.SetActive(true);
            RewardNotLoad.SetActive(false);
            NoInet.SetActive(true);
        }
    }

    public void GetReward()
    {
        // Subscribed per attempt and removed again in FinishReward or Close, so a later ad success
        // from elsewhere does not pay gold here.
        AMEvents.Ad.RewardedVideo.Success += FinishReward;
        SoundPlayer.Instance.PlayClick();

        // The Test shortcut works only in the editor; builds always play the real ad.
        if (Test && Application.isEditor)
        {
            FinishReward(0);
        }
        else
        {
            AMEvents.Ad.RewardedVideo.Show();
            InAppSubway.Instance.RestartAds();
        }

        AnalyticsGame.Reward_video_Show();
    }

    public void FinishReward(int Reward = 0)
    {
        AMEvents.Ad.RewardedVideo.Success -= FinishReward;
        
        Time.timeScale = 1;

        StatisticPlayer.Instance.ResultReward();
        ProfitReward();

        // The reward time is saved as six separate local date-time fields, with timerReward set to
        // 1, and written to disk at once by Save.
        PlayerPrefs.SetInt("yrR", DateTime.Now.Year);
        PlayerPrefs.SetInt("mhR", DateTime.Now.Month);
        PlayerPrefs.SetInt("dyR", DateTime.Now.Day);
        PlayerPrefs.SetInt("hrR", DateTime.Now.Hour);
        PlayerPrefs.SetInt("meR", DateTime.Now.Minute);
        PlayerPrefs.SetInt("sdR", DateTime.Now.Second);
        PlayerPrefs.SetInt("timerReward", 1);
        PlayerPrefs.Save();

        timerContent.Instance.timerActivate();

        Time.timeScale = 1;
        Close();
    }

    public void Close()
    {
        AMEvents.Ad.RewardedVideo.Success -= FinishReward;
        SoundPlayer.Instance.PlayClick();
        LevelContainer.SetActive(true);
        
        WindowReward.SetActive(false);

        CancelInvoke("CheckConnect");
    }

    public void ProfitReward()
    {
        // Adds the gold, then plays the coin sound and animation and reports the reward success.
        Stats.Gold += GoldProfit;
        SoundPlayer.Instance.Play("cashier");
        ShopSubway.Instance.AnimationCoins();

        AnalyticsGame.Reward_video_Success();
    }
}

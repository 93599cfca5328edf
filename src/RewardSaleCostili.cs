/*
 * Drives the unlock panel for the selected menu train, where a train is opened by watching
 * rewarded ads or rented for a set time. Player prefs keep the rewards still needed under
 * NeedRewards and the rental start under RentTime, both keyed by train index; a negative count
 * marks a rental in progress. OnTrainSet reads that count, updates the progress text and picks one
 * of four button sets. InitReward runs every second and after each ad closes, and shows the
 * connected or offline containers. The ad success and close handlers stay attached only for one ad
 * show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using System.Collections;

public class RewardSaleCostili : MonoBehaviour
{
    /// <summary>
    /// Index of the train last passed to OnTrainSet. It forms the prefs keys, and nowTrain must be
    /// set by OnTrainSet before GetRewardCount can run.
    /// </summary>
    private int indexTrain;
    public List<Button> showRewardButtons = new List<Button>();
    public List<Button> rentButtons = new List<Button>();
    public List<Button> yellowRentButtons = new List<Button>();
    public List<Button> inappPlayButtons = new List<Button>();
    private GameObject nowTrain;
    public List<GameObject> connectContainers = new List<GameObject>();
    public List<GameObject> noConnectContainers = new List<GameObject>();
    public int needRewards = 10;
    /// <summary>
    /// True while the per-show ad handlers are attached, so repeated GetReward calls attach them
    /// only once.
    /// </summary>
    private bool podpiska;
    public List<Text> countRewardText = new List<Text>();

    private void OnEnable()
    {
        EventAgregator.AddListener("SetTrain", OnTrainSet);
        AMEvents.Ad.RewardedVideo.Closed += InitReward;
        // Checks ad readiness at once, then every second while the panel is enabled.
        InvokeRepeating("InitReward", 0, 1);
    }

    private void OnDisable()
    {
        EventAgregator.RemoveListener("SetTrain", OnTrainSet);
        AMEvents.Ad.RewardedVideo.Closed -= InitReward;
        CancelInvoke("InitReward");
    }

    private DateTime GetTimeNow()
    {
        return GetTime.Instance.DateTimeNow;
    }

    private void Podpiska()
    {
        podpiska = true;
        AMEvents.Ad.RewardedVideo.Success += FinishReward;
        AMEvents.Ad.RewardedVideo.Closed += CloseReward;
    }

    private void Otpiska()
    {
        podpiska = false;
        AMEvents.Ad.RewardedVideo.Success -= FinishReward;
        AMEvents.Ad.RewardedVideo.Closed -= CloseReward;
        AMEvents.Ad.RewardedVideo.Impression -= Podpiska;
    }

    /// <summary>
    /// In the editor the reward is granted at once with no ad. On a device the ad is shown, and the
    /// result arrives through FinishReward or CloseReward.
    /// </summary>
    public void GetReward()
    {
        if (!podpiska)
            Podpiska();

        SoundPlayer.Instance.PlayClick();
        if (Application.isEditor)
        {
            FinishReward(0);
        }
        else
        {
            AMEvents.Ad.RewardedVideo.Show();
            AnalyticsGame.Reward_video_BuyTrain_Show();
        }
    }

    /// <summary>
    /// Takes one reward off the count and refreshes the panel for the current train.
    /// </summary>
    public void OpenTrain()
    {
        PlayerPrefsHelper.SetInt("NeedRewards" + indexTrain, GetRewardCount(indexTrain.ToString()) - 1);
        OnTrainSet(nowTrain);
    }

    /// <summary>
    /// Needs the time from GetTime, where a default DateTime means the time is unknown; in that
    /// case the offline containers are shown instead. Otherwise it saves the start time and lowers
    /// the count, for example from 0 to -1, which OnTrainSet treats as a rental in progress.
    /// </summary>
    public void RentTrain()
    {
        if (GetTimeNow() != new DateTime())
        {
            PlayerPrefsHelper.SetString("RentTime" + indexTrain, GetTimeNow().ToString());
            PlayerPrefsHelper.SetInt("NeedRewards" + indexTrain, GetRewardCount(indexTrain.ToString()) - 1);
            EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
            AnalyticsGame.Reward_video_BuyTrain_Buy();
        }
        else
        {
            SwitchInet(false, true);
        }
    }

    /// <summary>
    /// Closing the ad without a reward only resets the time scale and detaches the handlers; the
    /// count stays the same.
    /// </summary>
    private void CloseReward()
    {
        Time.timeScale = 1f;
        Otpiska();
    }

    private void FinishReward(int Reward = 0)
    {
        Time.timeScale = 1f;
        Otpiska();
        AnalyticsGame.Reward_video_BuyTrain_Succes();
        // One watched ad lowers the remaining count by one. Raising SetTrain with the current menu
        // train re-runs OnTrainSet, so the text and buttons update.
        PlayerPrefsHelper.SetInt("NeedRewards" + indexTrain, GetRewardCount(indexTrain.ToString()) - 1);
        EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
    }

    private void OnTrainSet(object train)
    {
        // Stops any rental countdown left from the previous train before the buttons are rebuilt.
        StopAllCoroutines();
        InitReward();
        // The payload must be a GameObject with MenuTrain and either TrainLocker or inAppLocker;
        // the prefs keys use MenuTrain.Index.
        nowTrain = train as GameObject;
        var menuTrain = nowTrain.GetComponent<MenuTrain>();
        indexTrain = menuTrain.Index;
        var lockerReward = nowTrain.GetComponent<TrainLocker>();

        if (lockerReward)
        {
            foreach (var item in countRewardText)
            {
                // Shows watched rewards over the target: a target of 10 with 7 still needed reads
                // '3/10'.
                item.text = (lockerReward.targetRewards - GetRewardCount(indexTrain.ToString())) + "/" + lockerReward.targetRewards;
            }
        }
        else
        {
            var inAppLocker = nowTrain.GetComponent<inAppLocker>();
            foreach (var item in countRewardText)
            {
                item.text = (inAppLocker.targetRewards - GetRewardCount(indexTrain.ToString())) + "/" + inAppLocker.targetRewards;
            }
        }
        // A count of zero or less means the train is available and is recorded as bought.
        // Ad-locked trains are freed. In-app trains show the countdown play buttons while rented
        // (negative count) or the rent buttons at exactly zero.
        if (GetRewardCount(indexTrain.ToString()) <= 0)
        {
            Stats.BuyTrain(TrainsManagerInterface.Instance.NameTrain);
            if (lockerReward)
            {
                lockerReward.FreeTrain = true;
            }
            else
            {
                if (GetRewardCount(indexTrain.ToString()) < 0)
                {
                    //прилегающие кнопки выкл
                    InappPlayButtonOn();
                }
                else
                {
                    //прилегающие кнопки выкл
                    InappRentButtonsOn();
                }
            }
            foreach (var item in TrainModelSpawner.Instance.MenuTrains)
            {
                item.SetActive(false);
            }
            EventAgregator.Invoke("UpdatePrices");
            TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain].SetActive(true);
        }
        else if (lockerReward)
        {
            // A count still equal to the target shows the yellow rent buttons; any partial
            // progress shows the watch-ad buttons.
            if (GetRewardCount(indexTrain.ToString()) == lockerReward.targetRewards)
            {
                //прилегающие кнопки выкл
                InappYellowRentButtonsOn();
            }
            else
            {
                //прилегающие кнопки вкл
                RewardShowButtonsOn();
            }
        }
        else
        {
            var inAppLocker = nowTrain.GetComponent<inAppLocker>();
            if (GetRewardCount(indexTrain.ToString()) == inAppLocker.targetRewards)
            {
                //прилегающие кнопки выкл
                InappYellowRentButtonsOn();
            }
            else
            {
                //прилегающие кнопки вкл
                RewardShowButtonsOn();
            }
        }

        // Leaves only the current menu train model active.
        foreach (var item in TrainModelSpawner.Instance.MenuTrains)
        {
            item.SetActive(false);
        }
        TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain].SetActive(true);
    }

    private void InappPlayButtonOn()
    {
        foreach (var item in showRewardButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in rentButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in inappPlayButtons)
        {
            // Each play button gets its own countdown coroutine writing to its child Text.
            item.gameObject.SetActive(true);

            var text = item.GetComponentInChildren<Text>();
            StartCoroutine(RemaningTimeBtn(text));
        }
        foreach (var item in yellowRentButtons)
        {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each realtime second, which ignores the time scale, it recomputes the rental time left as
    /// rentHours minus the time since RentTime, shown in hours and minutes. For example, 2 rent
    /// hours started 1 h 15 min ago show '0h 45m'. Once the time left is negative, SetTrain is
    /// raised: OnTrainSet stops this coroutine, and GetRewardCount resets the count to the target.
    /// </summary>
    private IEnumerator RemaningTimeBtn(Text text)
    {
        if (GetTimeNow() != new DateTime())
        {
            var inAppLocker = nowTrain.GetComponent<inAppLocker>();
            while (true)
            {
                var rentTime = Convert.ToDateTime(PlayerPrefsHelper.GetString("RentTime" + indexTrain, string.Empty));
                var rentSpan = new TimeSpan(inAppLocker.rentHours, 0, 0);
                var delta = rentSpan.Subtract(GetTimeNow().Subtract(rentTime));
                foreach (var item in inappPlayButtons)
                {

                    text.text = string.Format("{00}h {01}m", delta.Hours, delta.Minutes, delta.Seconds);
                }
                if (delta.TotalSeconds < 0)
                {
                    EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
                }
                yield return new WaitForSecondsRealtime(1f);
            }
        }
        else
        {
            SwitchInet(false, true);
        }
    }

    private void InappRentButtonsOn()
    {
        foreach (var item in showRewardButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in rentButtons)
        {
            item.gameObject.SetActive(true);
        }
        foreach (var item in inappPlayButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in yellowRentButtons)
        {
            item.gameObject.SetActive(false);
        }
    }

    private void InappYellowRentButtonsOn()
    {
        foreach (var item in showRewardButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in rentButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in inappPlayButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in yellowRentButtons)
        {
            item.gameObject.SetActive(true);
        }
    }

    private void RewardShowButtonsOn()
    {
        foreach (var item in showRewardButtons)
        {
            item.gameObject.SetActive(true);
        }
        foreach (var item in rentButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in inappPlayButtons)
        {
            item.gameObject.SetActive(false);
        }
        foreach (var item in yellowRentButtons)
        {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the stored count, or the locker's targetRewards when none is saved. For in-app
    /// trains with a negative count it also ends an expired rental: once rentHours have passed
    /// since RentTime, the count is reset to the target before being returned.
    /// </summary>
    private int GetRewardCount(string trainName)
    {
        var lockerReward = nowTrain.GetComponent<TrainLocker>();
        if (lockerReward)
        {
            return PlayerPrefsHelper.GetInt("NeedRewards" + trainName, lockerReward.targetRewards);
        }
        else
        {
            var inAppLocker = nowTrain.GetComponent<inAppLocker>();
            if (PlayerPrefsHelper.GetInt("NeedRewards" + trainName, inAppLocker.targetRewards) < 0)
            {
                var rentTimeKey = "RentTime" + trainName;
                DateTime rentTime;
                // A missing RentTime falls back to the local time now, which counts as a rental
                // that has not yet expired.
                DateTime defaultDateTime = DateTime.Now;
                rentTime = Convert.ToDateTime(PlayerPrefsHelper.GetString(rentTimeKey, defaultDateTime.ToString()));
                if (GetTimeNow() != new DateTime())
                {
                    if (GetTimeNow().Subtract(rentTime).TotalHours >= inAppLocker.rentHours)
                    {
                        PlayerPrefsHelper.SetInt("NeedRewards" + trainName, inAppLocker.targetRewards);
                    }
                }
                else
                {
                    SwitchInet(false, true);
                }
            }
            return PlayerPrefsHelper.GetInt("NeedRewards" + trainName, inAppLocker.targetRewards);
        }
    }

    /// <summary>
    /// Treats the network as up and picks the containers by whether a rewarded ad is ready.
    /// </summary>
    private void InitReward()
    {
        if (AMEvents.Ad.RewardedVideo.IsReady())
        {
            SwitchInet(true, true);
        }
        else
        {
            SwitchInet(true, false);
        }
    }

    /// <summary>
    /// Only a connection together with a ready ad shows the connect containers; every other case
    /// shows the no-connection ones.
    /// </summary>
    private void SwitchInet(bool isConnect, bool rewardIsReady)
    {
        if (isConnect)
        {
            if (rewardIsReady)
            {
                foreach (var item in connectContainers)
                {
                    item.gameObject.SetActive(true);
                }
                foreach (var item in noConnectContainers)
                {
                    item.gameObject.SetActive(false);
                }
            }
            else
            {
                foreach (var item in connectContainers)
                {
                    item.gameObject.SetActive(false);
                }
                foreach (var item in noConnectContainers)
                {
                    item.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            foreach (var item in connectContainers)
            {
                item.gameObject.SetActive(false);
            }
            foreach (var item in noConnectContainers)
            {
                item.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Regaining focus sets the time scale back to 1, as the ad handlers also do.
    /// </summary>
    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
            Time.timeScale = 1f;
    }
}

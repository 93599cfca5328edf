/*
 * Decides whether the daily missions window should open and tracks the seven-day reward streak.
 * CheckBonus compares a stored day number with the device's current UTC day. On a match it closes
 * the connection screen and loads the existing missions; otherwise Open asks GetTime for the
 * online time, stores that day number and runs CheckStreak. CheckStreak compares the network time
 * with the last reward date to continue, reset or wait on the streak. ConfirmDailyReward then
 * advances the streak and saves it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager Instance;

    private const string LAST_DAILY_REWARD_NUMBER = "LAST_DAILY_REWARD_NUMBER";
    private const string LAST_DAILY_REWARD_DATE = "LAST_DAILY_REWARD_DATE";
    public const int MAX_DAY_FOR_REWARD = 7;

    /// <summary>
    /// Kept static so that DailyRandom can read the current streak position when it picks a prize.
    /// </summary>
    public static int curRewardNumber;   // номер текущей награды за серию (7 дней)

    private static bool dailyRewardConfirmed;

    [Header("Модуль откуда скачиваем дату OnLine:")]
    public GetTime gt;

    [Header("Модуль ежедневных миссий:")]
    public MenuTaskSpawner Missions;

    public GameObject MissionsWindow;

    public bool test;
    public bool ConnectDone;
    public static bool DailyRewardConfirmed
    {
        get { return dailyRewardConfirmed; }
        private set { dailyRewardConfirmed = value; }
    }

    DateTime RealDateTime;
    /// <summary>
    /// Returns the time from GetTime rather than the device clock. CheckStreak and
    /// ConfirmDailyReward both measure days with it.
    /// </summary>
    DateTime Now()
    {
        return gt.GetUTCOnline();
    }

    void Awake()
    {
        Instance = this;
    }

    public void CheckBonus()
    {
        if (PlayerPrefsHelper.HasKey("Today")) {
            // The stored value counts whole days since the DateTime epoch (Ticks divided by
            // TicksPerDay), so any two times on the same UTC date give the same number.
            if (PlayerPrefsHelper.GetInt("Today", 0) == (int)(System.DateTime.UtcNow.Ticks / TimeSpan.TicksPerDay))
            {
                ConnectManager.Instance.Close();
                this.Missions.LoadMissions();
            }
            else
            {
                this.Open();
            }
        }
        else {
            this.Open();
        }
    }

    void ConnectNeedDone() {
        // The body runs only while ConnectDone is false and then sets it, so repeated calls close
        // the missions window and the connection screen once.
        if (!ConnectDone) {
            ConnectDone = true;
            this.MissionsWindow.SetActive(false);
            ConnectManager.Instance.Close();
        }
    }

    void Open() {
        this.ConnectNeedDone();
        if (GarraRo.AMNetwork.IsConnected())
        {
            // The success callback saves the online day number under Today. A later CheckBonus on
            // the same UTC day then goes straight to loading missions.
            this.gt.GetRealTime(onlineTime =>
            {
                ConnectDone = true;
                RealDateTime = onlineTime;
                Debug.Log("Коннект есть");
                PlayerPrefsHelper.SetInt("Today", (int)(this.RealDateTime.Ticks / TimeSpan.TicksPerDay));
                ConnectManager.Instance.Close();
                this.CheckStreak();
            }, () =>
            {
                // The failure callback hides the window only if ConnectDone has not already been
                // set.
                if (!ConnectDone)
                {
                    Debug.Log("Получить запрос не удалось");
                    this.MissionsWindow.SetActive(false);
                    ConnectManager.Instance.Close();
                }
            });
        }
        else
        {
            if (!ConnectDone) {
                ConnectManager.Instance.Close();
                this.MissionsWindow.SetActive(false);
            }
        }
    }

    public void DisableMissions()
    {
        this.MissionsWindow.SetActive(false);
        ConnectManager.Instance.Close();
    }

    void CheckStreak() {
        double TimeElapsed = 0;
        if (PlayerPrefsHelper.HasKey(LAST_DAILY_REWARD_DATE))
        {
            // curDate - lastDate > 1 дня = сбрасываем серию с наград
            DateTime RewDate = Now();
            // TotalDays is fractional. A stored date 30 hours before now gives 1.25, which falls
            // into the branch below that continues the streak.
            TimeElapsed = (RewDate - DateTime.Parse(PlayerPrefsHelper.GetString(LAST_DAILY_REWARD_DATE, string.Empty))).TotalDays;
        }
        else
        {
            // Если ключей не было, ставим дефолт на новый день
            TimeElapsed = 1;
            // On the first run the date is stored at once and the elapsed time counts as exactly
            // one day, so the streak continues from the saved number.
            AnalyticsGame.DailyBonus(curRewardNumber + 1);
            PlayerPrefsHelper.SetString(LAST_DAILY_REWARD_DATE, Now().ToString());
        }

        curRewardNumber = PlayerPrefsHelper.GetInt(LAST_DAILY_REWARD_NUMBER, 0);

        // If less than a day has passed since the last reward, only the existing missions are
        // loaded and no window is shown.
        if (TimeElapsed < 1)
        { // или нового дня еще не наступило
            Missions.LoadMissions();
        }
        else if (TimeElapsed < 0 || TimeElapsed >= 2 || curRewardNumber >= MAX_DAY_FOR_REWARD)
        {
            // A gap of two or more days, or a finished streak, restarts the count. For example,
            // curRewardNumber 7 with 1.5 days elapsed resets to 0 before new tasks are spawned.
            curRewardNumber = 0;
            Missions.SpawnNewTasks();
            MissionsWindow.SetActive(true);
        }
        else
        {
            // A gap of one to two days within an unfinished streak keeps the current number and
            // offers that day's reward.
            Missions.SpawnNewTasks();
            AnalyticsGame.DailyBonus(curRewardNumber + 1);
            MissionsWindow.SetActive(true);
        }
    }

    public void ConfirmDailyReward()
    {
        // награда за сегодня получена: серия продолжается (день по времени из сети)
        curRewardNumber++;
        DailyRewardConfirmed = true;
        PlayerPrefsHelper.SetInt(LAST_DAILY_REWARD_NUMBER, curRewardNumber);
        // Only the date part is saved, so the next elapsed time is measured from midnight of the
        // reward day.
        PlayerPrefsHelper.SetString(LAST_DAILY_REWARD_DATE, Now().Date.ToString());
    }
}

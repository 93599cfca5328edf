/*
 * Gates a rewarded bonus behind a cooldown measured against online UTC time. The BonusAccess
 * preference decides at start whether the bonus is open. ConfirmRoulette saves the claim time and
 * closes access, and RemaningTimeBtn counts down TimeWaitMin minutes from that time before opening
 * it again. In the non-shop variant CheckStatus polls every second and picks the start, timer or
 * no-connection buttons from AccessBonus and rewarded-video readiness.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class RewardMenu : MonoBehaviour {

    [Header("Время в минутах - сколько мы должны ждать до следующего розыгрыша:")]
    public int TimeWaitMin;

    [Header("Кнопки на мэйнскрине:")]
    public GameObject OnlineButtons;
    public GameObject NoInetButton;
    public GameObject StartBonusBtn;

    public GameObject TimerBtn;
    public Text TimerText;

    [Header("Модуль откуда скачиваем дату OnLine:")]
    public GetTime gt;

    /// <summary>
    /// CheckStatus reads this to choose between the start and timer buttons; a missing BonusAccess
    /// key counts as open.
    /// </summary>
    public bool AccessBonus;
    public bool test;
    
    const string LASTPRIZEGAME = "LASTPRIZEGAME";

    public bool shopReward;

    DateTime RealDateTime;

    void OnEnable() {
        if (shopReward)
        {
            if (PlayerPrefsHelper.HasKey("BonusAccess"))
            {
                if (PlayerPrefsHelper.GetBool("BonusAccess"))
                {
                    AccessBonus = true;
                }
                else
                {
                    AccessBonus = false;
                }
            }
            else
            {
                AccessBonus = true;
            }
          
        }
        else
        {
            // Starts polling at once, then every second, until OnDisable cancels it.
            InvokeRepeating("CheckStatus", 0, 1);
            if (!AccessBonus)
                StartCoroutine(RemaningTimeBtn(TimerText));
        }
    }
    void OnDisable() {
        CancelInvoke("CheckStatus");
    }
    
    void Awake() {
        if (!shopReward)
        {
            if (PlayerPrefsHelper.HasKey("BonusAccess"))
            {
                if (PlayerPrefsHelper.GetBool("BonusAccess"))
                {
                    AccessBonus = true;
                }
                else
                {
                    AccessBonus = false;
                }
            }
            else
            {
                AccessBonus = true;
            }
        }
    }

    void NoInet() {
        OnlineButtons.SetActive(false);
        NoInetButton.SetActive(true);
        StartBonusBtn.SetActive(false);
        TimerBtn.SetActive(false);
    }

    void CheckStatus() {
        if (AMEvents.Ad.RewardedVideo.IsReady())
        {
            OnlineButtons.SetActive(true);
            NoInetButton.SetActive(false);
            StartBonusBtn.SetActive(AccessBonus);
            TimerBtn.SetActive(!AccessBonus);
        }
        else
        {
           NoInet();
        }
    }

    IEnumerator RemaningTimeBtn(Text text)
    {
       
        while (true)
        {
            // A default DateTime from Now means online time is not known yet, so the loop waits
            // another second.
            if (Now() != default(DateTime) && PlayerPrefsHelper.HasKey(LASTPRIZEGAME))
            {

                DateTime latestDateTime = Convert.ToDateTime(PlayerPrefsHelper.GetString(LASTPRIZEGAME, string.Empty));
                TimeSpan waitTime = new TimeSpan(0, TimeWaitMin, 0);
                // Remaining time is the wait minus the time elapsed: with TimeWaitMin 30, a claim
                // at 12:00:00 and now 12:10:15, timer is 19:45 and the label reads 19 : 45.
                TimeSpan timer = waitTime.Subtract(Now().Subtract(latestDateTime));

                text.text = string.Empty + timer.Minutes.ToString("00") + " : " + timer.Seconds.ToString("00");

                // Once the wait has passed, access opens and the coroutine ends; when polling,
                // CheckStatus then shows the start button on its next tick.
                if (timer.TotalSeconds < 0)
                {
                    StopCoroutine(RemaningTimeBtn(TimerText));
                    AccessBonus = true;
                    break;
                }
                else
                {
                    // Realtime waits keep counting when Time.timeScale is changed.
                    yield return new WaitForSecondsRealtime(1f);
                }

            }
            else {
                yield return new WaitForSecondsRealtime(1f);
            }
        }
       
    }

    DateTime Now()
    {
        return gt.GetUTCOnline();
    }

    public void ConfirmRoulette()
    {
        // Without online time nothing is saved and the claim is ignored.
        if (Now() != default(DateTime))
        {
            PlayerPrefsHelper.SetString(LASTPRIZEGAME, Now().ToString());
            PlayerPrefsHelper.SetBool("BonusAccess", false);
            AccessBonus = false;
            StartCoroutine(RemaningTimeBtn(TimerText));
        }
     }
}

/*
 * Shows a one-hour cooldown countdown for a reward button. Set saves the current local time field
 * by field in PlayerPrefs and raises the timerReward flag. timerActivate, or Start when the flag
 * is already set, rebuilds that start time and polls checkTime every second. checkTime shows the
 * remaining time as hh:mm:ss and, once secondsLeft has passed, restores the button and clears the
 * flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class timerContent : MonoBehaviour {
    public static timerContent Instance;
    public GameObject ActiveButton;
    public GameObject TimerObj;
    /// <summary>
    /// Cooldown length in seconds; 3600 is one hour.
    /// </summary>
    public int secondsLeft = 3600;
    public Text textTimer;
    private int hour, minutes, seconds;
    private DateTime dt;
    private DateTime dt2;
    public static bool enabledTimer;
    void Start() {
        Instance = this;
        if (PlayerPrefs.GetInt("timerReward", 0) == 1) {
            ActiveButton.SetActive(false);
            TimerObj.SetActive(true);
            // The start time is stored as six separate integers for year, month, day, hour, minute
            // and second.
            dt = new DateTime(PlayerPrefs.GetInt("yrR"), PlayerPrefs.GetInt("mhR"), PlayerPrefs.GetInt("dyR"), PlayerPrefs.GetInt("hrR"), PlayerPrefs.GetInt("meR"), PlayerPrefs.GetInt("sdR"));
            dt2 = DateTime.Now;
            hour = (int)(dt2 - dt).TotalHours;
            minutes = (int)((dt2 - dt).TotalMinutes - (60 * hour));
            seconds = (int)((dt2 - dt).TotalSeconds - (60 * minutes));
            InvokeRepeating("checkTime", 0, 1);

        }
    }
    private void checkTime() {
        dt2 = DateTime.Now;
        hour = (int)(dt2 - dt).TotalHours;
        minutes = (int)((dt2 - dt).TotalMinutes - (60 * hour));
        seconds = (int)((dt2 - dt).TotalSeconds - (60 * hour * 60) - (minutes * 60));
        // Remaining seconds. For example, 100 seconds after Set, timeAll is 3600 - 100 = 3500,
        // which shows as 00:58:20.
        int timeAll = secondsLeft - (int)(dt2 - dt).TotalSeconds;
        if (timeAll > 0) {
            // These locals hide the fields of the same name, so the displayed text depends only on
            // timeAll.
            int hour = (timeAll / 3600);
            int minutes = ((timeAll % 3600) / 60);
            int seconds = timeAll - (hour * 3600) - (minutes * 60);
            textTimer.enabled = true;
            textTimer.text = hour.ToString("00") + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
        } else {
            textTimer.enabled = false;
            ActiveButton.SetActive(true);
            TimerObj.SetActive(false);
            // CancelInvoke with no method name stops every pending Invoke on this component, which
            // ends the polling.
            CancelInvoke();
            PlayerPrefs.SetInt("timerReward", 0);
            PlayerPrefs.Save();
        }
    }
    public void Set() {
        PlayerPrefs.SetInt("yrR", DateTime.Now.Year);
        PlayerPrefs.SetInt("mhR", DateTime.Now.Month);
        PlayerPrefs.SetInt("dyR", DateTime.Now.Day);
        PlayerPrefs.SetInt("hrR", DateTime.Now.Hour);
        PlayerPrefs.SetInt("meR", DateTime.Now.Minute);
        PlayerPrefs.SetInt("sdR", DateTime.Now.Second);
        PlayerPrefs.SetInt("timerReward", 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads the start time saved by Set, so Set has to run before this method.
    /// </summary>
    public void timerActivate() {
        ActiveButton.SetActive(false);
        TimerObj.SetActive(true);
        dt = new DateTime(PlayerPrefs.GetInt("yrR"), PlayerPrefs.GetInt("mhR"), PlayerPrefs.GetInt("dyR"), PlayerPrefs.GetInt("hrR"), PlayerPrefs.GetInt("meR"), PlayerPrefs.GetInt("sdR"));
        dt2 = DateTime.Now;
        hour = (int)(dt2 - dt).TotalHours;
        minutes = (int)((dt2 - dt).TotalMinutes - (60 * hour));
        seconds = (int)((dt2 - dt).TotalSeconds - (60 * minutes));
        InvokeRepeating("checkTime", 0, 1);
    }
}

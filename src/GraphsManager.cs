/*
 * Drives the weekly graph page in the menu. It shows one of three series (mood, trips, tickets),
 * has every slider's ItemData load its slot scaled to the week's maximum, and labels the date row.
 * The dates come from the first-day key shared with DataGraphManager. ReadDates resets the whole
 * history through DataGraphManager when that date is missing, lies in the future, or is more than
 * 12 days old. ClearData wipes the history and redraws whichever page is open.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class GraphsManager : MonoBehaviour
{
    /// <summary>
    /// Set on every OnEnable, so the most recently enabled copy is the one the other scripts reach.
    /// </summary>
    public static GraphsManager Instance;

    public Text MaxGraph;

    public Text[] Dates;

    public GameObject[] MoodContainer;
    public GameObject[] TripsContainer;
    public GameObject[] TicketsContainer;
    public GameObject[] Sliders;

    /// <summary>
    /// 0 shows mood, 1 trips, 2 tickets; any other value only hides the repost button.
    /// </summary>
    public int numPage = 1;

    const string FirstDayGraph = "FIRSTGRAPHDAY";

    void OnEnable()
    {
        Instance = this;
    }

    DateTime Now()
    {
        DateTime now = DateTime.Now;
        return new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);
    }
		
	void Start ()
    {
        ReadDates();
    }   
		
    public void SelectPage(int page)
    {
        numPage = page;
        // Only the trips page keeps the repost button; SetBtn(false) also drops the screenshot
        // callback.
        if (numPage != 1)
        {
            RepostManager.Instance.SetBtn(false);
        }
        if (page == 0)
        {
            foreach (var container in MoodContainer)
            {
                container.SetActive(true);
            }
            foreach (var container in TripsContainer)
            {
                container.SetActive(false);
            }
            foreach (var container in TicketsContainer)
            {
                container.SetActive(false);
            }   
            LoadMood();
        }

        if (page == 1)
        {
            foreach (var container in MoodContainer)
            {
                container.SetActive(false);
            }
            foreach (var container in TripsContainer)
            {
                container.SetActive(true);
            }
            foreach (var container in TicketsContainer)
            {
                container.SetActive(false);
            }   
            LoadTrips();    
        }

        if (page == 2)
        {
            foreach (var container in MoodContainer)
            {
                container.SetActive(false);
            }
            foreach (var container in TripsContainer)
            {
                container.SetActive(false);
            }
            foreach (var container in TicketsContainer)
            {
                container.SetActive(true);
            }   
            LoadTickets();     
        }
    }

    #region Метод обновления графиков
    public void LoadTrips()
    {
        // MaxWeek is called with 0 for mood, 1 for trips and 2 for tickets. The result is the top
        // label and the scale of every bar, and each ItemData.SetData then rewrites this label
        // with its unit appended.
        float max = Stats.MaxWeek(1);
        MaxGraph.text = string.Empty + max;

        foreach (var slider in Sliders)
        {          
            slider.GetComponent<ItemData>().SetData(max, string.Empty, "DayTrips");
        }
    }

    public void LoadMood()
    {
        float max = Stats.MaxWeek(0);
        MaxGraph.text = string.Empty + max;

        foreach (var slider in Sliders)
        {
            slider.GetComponent<ItemData>().SetData(max, "%", "DayMood");
        }
    }

    public void LoadTickets()
    {
        float max = Stats.MaxWeek(2);
        MaxGraph.text = string.Empty + max;

        foreach (var slider in Sliders)
        {
            slider.GetComponent<ItemData>().SetData(max, string.Empty, "DayTickets");
        }
    }

    public void ReadDates()
    {
        DateTime newDate;
        if (PlayerPrefsHelper.HasKey(FirstDayGraph))
        {
            newDate = DateTime.Parse(PlayerPrefsHelper.GetString(FirstDayGraph, string.Empty));
            double diff = (int)Now().Subtract(DateTime.Parse(PlayerPrefsHelper.GetString(FirstDayGraph, string.Empty))).TotalDays;
            // Past 12 days DataGraphManager would have restarted the history anyway, so a stored
            // date that far back, or one after today, triggers a fresh reset.
            if (diff < 0 || diff > 12)
            {
                DataGraphManager.Instance.Reset("Trips", 0);
                // Uses the full current time rather than Now(); the labels below read only day and
                // month, so they match either way.
                newDate = DateTime.Now;
                PlayerPrefsHelper.SetString(FirstDayGraph, newDate.ToString());
                foreach (var dateText in Dates)
                {
                    dateText.text = string.Empty + newDate.Day.ToString("00") + "." + newDate.Month.ToString("00");
                    newDate = newDate.AddDays(1);
                }
            }
            else
            {
                foreach (var dateText in Dates)
                {
                    dateText.text = string.Empty + newDate.Day.ToString("00") + "." + newDate.Month.ToString("00");
                    newDate = newDate.AddDays(1);
                }
            }
        }
        else
        {
            // No first day is stored yet. The labels are written only through Reset's
            // SetDates(true) call, which writes them only in the "menu" scene.
            newDate = DateTime.Now;
            DataGraphManager.Instance.Reset("Trips", 0);
            PlayerPrefsHelper.SetString(FirstDayGraph, newDate.ToString());
        }
    }
    #endregion

    public void ClearData()
    {
        SoundPlayer.Instance.PlayClick();
        DataGraphManager.Instance.Reset("days", 0);
        SelectPage(numPage);
    }
}

/*
 * Keeps a rolling seven-slot history of tickets, trips and mood in persisted preferences. The
 * state is a slot index "GraphCount" and two stored dates: the last day written and the first day
 * shown on the graph. SaveGameData pushes the current values through SetToday, which compares
 * today with the last written day. The same day overwrites the current slot; a later day advances
 * the slot, slides the window with Resort once it passes slot 6, or wipes everything with Reset
 * when the gap is too large or the clock went backwards. SetDates and ResortDate keep the
 * first-day date in step with the slots and relabel the menu's date texts.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DataGraphManager : MonoBehaviour
{
    const string LastDayGraph = "LASTGRAPHDAY";
    const string FirstDayGraph = "FIRSTGRAPHDAY";
    /// <summary>
    /// Singleton: the first enabled copy survives scene loads and any later copy destroys its own
    /// GameObject.
    /// </summary>
    public static DataGraphManager Instance;

    public float DebugInputTrips;
    public bool Debug;

    /// <summary>
    /// Written by SetToday and read afterwards by Resort to decide which trailing slots to blank;
    /// Start declares its own local of the same name and leaves this field alone.
    /// </summary>
    private double diff;
    DateTime timenow = System.DateTime.Now;

    void OnEnable()
    {        
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }          
    }

    void Start()
    {
        if (PlayerPrefsHelper.HasKey(LastDayGraph))
        {
            // A negative day count means the device date is now earlier than the last saved day,
            // so the whole history is cleared.
            double diff = (int)Now().Subtract(DateTime.Parse(PlayerPrefsHelper.GetString(LastDayGraph, string.Empty))).TotalDays;
            if (diff < 0)
            {
                Reset("all", 0);
            }
        }
    }

    /// <summary>
    /// Today's date with the time part dropped, so subtractions count calendar days rather than
    /// 24-hour spans.
    /// </summary>
    DateTime Now()
    {
        DateTime now = DateTime.Now;
        return new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day);
    }

    public void SaveGameData()
    {
        // SetToday moves LastDayGraph to today on the first call, so the two following calls see a
        // difference of 0 and just write into the current slot.
        SetToday("DayTickets", GameController.Instance.tickets);
        SetToday("DayTrips", GameController.Instance.tripsNow);
        SetToday("DayMood", Stats.MainPassMood);
    }

    #region SetData
    public void SetToday(string Type, float value)
    {
        if (!PlayerPrefsHelper.HasKey(LastDayGraph))
        {
            PlayerPrefsHelper.SetString(LastDayGraph, Now().ToString());
            Stats.SetDayGraph(Type, 0, value);
            PlayerPrefsHelper.SetInt("GraphCount", 0); 
            SetDates(true);
        }
        else
        {
            // Whole days since the last write, truncated: last write on the 10th and today the
            // 12th gives 2.
            diff = (int)Now().Subtract(DateTime.Parse(PlayerPrefsHelper.GetString(LastDayGraph, string.Empty))).TotalDays;
            CDebug.Log("Start Diff = " + diff, null);
            if (diff < 1 && diff >= 0)
            {
                Stats.SetDayGraph(Type, PlayerPrefsHelper.GetInt("GraphCount", 0), value);
                SetDates(false);
            }

            if (diff >= 1)
            {
                PlayerPrefsHelper.SetString(LastDayGraph, Now().ToString());
                int dayIndex = PlayerPrefsHelper.GetInt("GraphCount", 0);
                dayIndex = dayIndex + (int)diff;
                // For example GraphCount 4 and diff 2 give dayIndex 6, which still fits in slots 0
                // to 6, so the slot simply advances.
                if (dayIndex < 7)
                {
                    PlayerPrefsHelper.SetInt("GraphCount", dayIndex);
                    Stats.SetDayGraph(Type, PlayerPrefsHelper.GetInt("GraphCount", 0), value);
                    SetDates(false);
                }

                // From 7 to 11 the window slides left and the newest slot stays pinned at 6.
                if (dayIndex >= 7 && dayIndex < 12)
                {
                    PlayerPrefsHelper.SetInt("GraphCount", 6);
                    Resort(dayIndex, value, Type);
                }  

                // At 12 or more, Resort would keep no old day, so the history restarts at slot 0.
                if (dayIndex >= 12)
                {
                    Reset(Type, value);
                }
            }

            if (diff < 0)
            {
                Reset(Type, value);
            }
        }
    }

    /// <summary>
    /// Zeroes all three series in slots 0 to 6 and restarts both stored dates at today. It then
    /// writes value at slot 0 under the given type name and sets GraphCount back to 0.
    /// </summary>
    public void Reset(string input, float value)
    {
        SetDates(true);
        for (int i = 0; i < 7; i++)
        {
            Stats.ResetDayGraph("DayMood", i, 0);
            Stats.ResetDayGraph("DayTrips", i, 0);
            Stats.ResetDayGraph("DayTickets", i, 0);
        }
        PlayerPrefsHelper.SetString(LastDayGraph, Now().ToString());
        PlayerPrefsHelper.DeleteKey(FirstDayGraph);
       
        Stats.SetDayGraph(input, 0, value);
        PlayerPrefsHelper.SetInt("GraphCount", 0);
    }

    public void Resort(int dayIndex, float value, string typeName)
    {
        // For example GraphCount 6 and diff 2 give dayIndex 8, shift 2 and lastKept 4: slots 2 to
        // 6 are copied into 0 to 4 and slot 6 gets today's value. Slot 5 still holds its old value
        // until the diff check below zeroes it.
        int shift = dayIndex - 6;
        int lastKept = 6 - shift;
        ResortDate(shift);
        for (int i = 0; i <= lastKept; i++)
        {
            float mood = Stats.GetDayGraph("DayMood", i + shift);       
            Stats.ResetDayGraph("DayMood", i, mood);

            float trips = Stats.GetDayGraph("DayTrips", i + shift);        
            Stats.ResetDayGraph("DayTrips", i, trips);

            float tickets = Stats.GetDayGraph("DayTickets", i + shift);    
            Stats.ResetDayGraph("DayTickets", i, tickets);
        }
        Stats.ResetDayGraph(typeName, 6, value);

        // diff here is the field left by the SetToday call that led to this Resort.
        if (diff > 1) //Больше одного дня прошло
        {
            Stats.ResetDayGraph("DayTrips", 5, 0);
            Stats.ResetDayGraph("DayMood", 5, 0);
            Stats.ResetDayGraph("DayTickets", 5, 0);
        }

        if (diff > 2) // больше двух дней
        {
            // Blanks the skipped days between the kept data and today: shift 4 gives 6 - 4 = 2, so
            // slots 5, 4 and 3 are zeroed.
            for (int i = 5; i > 6 - shift; i--)
            {
                Stats.ResetDayGraph("DayTrips", i, 0);
                Stats.ResetDayGraph("DayMood", i, 0);
                Stats.ResetDayGraph("DayTickets", i, 0);
            }
        }        
    }

    /// <summary>
    /// With first true, today becomes the graph's first day; otherwise the labels are redrawn from
    /// the stored first day, and today is stamped only when none is stored.
    /// </summary>
    public void SetDates(bool first)
    {
        if (first == true)
        {
            PlayerPrefsHelper.SetString(FirstDayGraph, Now().ToString());	
            SetTextDates(Now());
        }
        else
        {
            if (PlayerPrefsHelper.HasKey(FirstDayGraph))
            {
                DateTime input = DateTime.Parse(PlayerPrefsHelper.GetString(FirstDayGraph, string.Empty));
                SetTextDates(input);
            }    
            else
            {
                SetDates(true);
            }		
        }
    }

    public void ResortDate(int AddNumDays)
    {
        // Moves the first day forward by the same shift as the slots, so each date label stays
        // lined up with its bar.
        DateTime newDate = DateTime.Parse(PlayerPrefsHelper.GetString(FirstDayGraph, string.Empty));
        newDate = newDate.AddDays(AddNumDays);
        PlayerPrefsHelper.SetString(FirstDayGraph, newDate.ToString());
        SetTextDates(newDate);
    }

    /// <summary>
    /// Does nothing outside the "menu" scene; there it writes DD.MM into each of GraphsManager's
    /// Dates labels, one day apart, starting at inputDate.
    /// </summary>
    private void SetTextDates(DateTime inputDate)
    {
        if (SceneManager.GetActiveScene().name == "menu")
        {
            foreach (Text dateText in GraphsManager.Instance.Dates)
            {
                dateText.text = string.Empty + inputDate.Day.ToString("00") + "." + inputDate.Month.ToString("00");
                inputDate = inputDate.AddDays(1);
            }    
        }
    }
    #endregion
}

/*
 * Inspector helper for the graph. Reset zeroes slots 0 to 6 of mood, trips and tickets, and Set
 * writes the three arrays into those slots, so each array needs at least seven values. Unlike
 * DataGraphManager.Reset, it leaves the stored dates and GraphCount untouched.
 */
using UnityEngine;

public class TestGraph : MonoBehaviour
{
    public float[] AddTripsDay = new float[7];
    public float[] AddMoodDay = new float[7];
    public float[] AddTicketsDay = new float[7];

    void Start()
    {
        
    }

    public void Reset()
    {
        CDebug.Log("Обнуляем все данные всех дней", null);
        for (int i = 0; i < 7; i++)
        {
            Stats.ResetDayGraph("DayMood", i, 0);
            Stats.ResetDayGraph("DayTrips", i, 0);
            Stats.ResetDayGraph("DayTickets", i, 0);
        }
    }

    public void Set()
    {
        CDebug.Log("Set", null);
        for (int i = 0; i < 7; i++)
        {
            Stats.SetDayGraph("DayMood", i, AddMoodDay[i]);
            Stats.SetDayGraph("DayTrips", i, AddTripsDay[i]);
            Stats.SetDayGraph("DayTickets", i, AddTicketsDay[i]);
        }
    }
}

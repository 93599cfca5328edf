using System;
using UnityEngine;

// Распродажа на время: идет до даты окончания, отдает таймер до конца, по окончании - "StopLimited"
public class SalesManager : MonoBehaviour
{
    public static SalesManager Instance;

    [Header("Дата окончания распродажи:")]
    public int yearEnd;
    public int monthEnd;
    public int dayEnd;

    [Header("Идет ли распродажа:")]
    public bool showSales;

    void Awake()
    {
        Instance = this;
        showSales = yearEnd > 0 && DateTime.Now < End();
    }

    void Update()
    {
        if (showSales && DateTime.Now >= End())
        {
            showSales = false;
            EventAgregator.Invoke("StopLimited");
        }
    }

    DateTime End()
    {
        return new DateTime(yearEnd, monthEnd, dayEnd, 0, 0, 0);
    }

    //Сколько осталось до конца распродажи (чч:мм:сс)
    public string GetTime()
    {
        TimeSpan left = End() - DateTime.Now;
        if (left.TotalSeconds < 0)
        {
            left = TimeSpan.Zero;
        }
        return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }
}

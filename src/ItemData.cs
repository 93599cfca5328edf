/*
 * One bar of the weekly graph. SetData reads the stored value for this bar's Day slot and series,
 * scales it by the week's maximum and picks the series colour. It then restarts Lerp, which
 * animates the number, the slider fill and the handle colour over Duration seconds of unscaled
 * time.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ItemData : MonoBehaviour
{
    public Text HandleData;
    public Slider SliderData;
    public Image HandleColor;
    public Color32 TicketColor;
    public Color32 TripsColor;
    public Color32 MoodColor;

    /// <summary>
    /// Slot index 0 to 6 read through Stats.GetDayGraph.
    /// </summary>
    public int Day;
    private float targetData;
    private float targetSlider;
    private float maxData;
    private Color32 targetColor;

    public float Duration = 1f;
    private String unit = "%";

    private IEnumerator Lerp()
    {
        float finishTime = Time.unscaledTime + Duration;
        HandleData.enabled = true;
        float start = targetData;

        while (Time.unscaledTime < finishTime)
        {
            // Runs from 0 to 1 as time passes: with Duration 1 and 0.25 s left it is 0.75.
            float timer = (finishTime - Time.unscaledTime) / Duration;
            timer = 1 - timer;

            HandleData.text = string.Empty + (int)Mathf.Lerp(0, start, timer) + unit;
            SliderData.value = Mathf.Lerp(0, targetSlider, timer);
            // Each frame blends from the colour already reached, so the handle nears the target
            // faster than a straight-line blend would.
            HandleColor.color = Color.Lerp(HandleColor.color, targetColor, timer);
            yield return null;
        }

        HandleData.text = string.Empty + (int)start + unit;
        // Values below 1 hide the number, so an empty day shows a bar with no label.
        if (targetData < 1)
        {
            HandleData.enabled = false;         
        }

        if (gameObject.activeSelf)
        {
            EventAgregator.Invoke("EnableRepost");
        }
    }

    public void SetData(float max, String inputUnit, string type)
    {
        GraphsManager.Instance.MaxGraph.text = string.Empty + max + string.Empty + inputUnit;
        targetData = Stats.GetDayGraph(type, Day);
        unit = inputUnit;
        // A zero maximum is treated as 1 so the division below stays finite; an all-zero week then
        // gives every slider 0.
        if (max == 0)
        {
            max = 1;
        }
        maxData = max;

        targetSlider = targetData / max;
               

        switch (type)
        {
            case "DayMood":
                targetColor = MoodColor;           
                break;
            case "DayTrips":
                targetColor = TripsColor;               
                break;
            case "DayTickets":
                targetColor = TicketColor;
                break;
        }

        // StopCoroutine with a name only stops coroutines started by that name, so starting by
        // name here lets a new SetData cancel a running animation.
        StopCoroutine("Lerp");
        StartCoroutine("Lerp");
    }
}

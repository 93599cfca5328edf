/*
 * Runs a loading screen that fills a progress image each frame and, once the image is full and the
 * start screen is no longer flagged, allows the pending asynchronous scene load to activate. The
 * static startWindow flag is shared by every instance and kept across scene loads. Awake reads it
 * to decide whether to fade the start image out through the LerpStart coroutine, and Update
 * mirrors it onto the startScreen object. When the loader reports progress from 0.9 to 1.0
 * inclusive, that value overwrites the fill for the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadProgressBar : MonoBehaviour
{
    public Text Timer;
    public Image loadIm;

    public Image Clock;
    public Image Girl;
    public Image StartScreen;

    public GameObject startScreen;

    public GameObject TapContinue;
    public GameObject ProgressBar;

    private int numTime = 10;

    /// <summary>
    /// Seconds LerpClock takes to fill the clock image.
    /// </summary>
    private float duration = 1;
    private float durationColor = 3f;
    /// <summary>
    /// Seconds used by both LerpGirl and LerpStart.
    /// </summary>
    private float durationGirl = 6f;
    /// <summary>
    /// While true, Update keeps adding to the fill and never enables scene activation; RemoveAds
    /// and ExitFullScreen clear it.
    /// </summary>
    public static bool startWindow = true;

    private void Awake()
    {
        // The fade only starts when ads are enabled and the flag is still set, and the flag is
        // cleared immediately, so the fade runs once per session.
        if (!AMEvents.Ad.Banner.IsAdDisabled() && startWindow)
        {
            StartCoroutine("LerpStart");
            startWindow = false;
            StartScreen.enabled = false;
        }
        else
        {
            // Makes the image transparent rather than disabling it, so it stays enabled but
            // invisible.
            StartScreen.color = Color.clear;
        }
        AnalyticsGame.LoadScene();
    }

    private void Start()
    {
        if (AMEvents.Ad.Banner.IsAdDisabled())
        {
            startScreen.SetActive(false);
            startWindow = false;
        }
    }

    private void Update()
    {
        if (AMEvents.Ad.Banner.IsAdDisabled())
        {
            startScreen.SetActive(false);
        }
        else
        {
            startScreen.SetActive(startWindow);
        }

        if (loadIm.fillAmount < 1 || startWindow)
        {
            // At 0.2 per second of smoothed frame time, an empty bar needs about 5 seconds to
            // reach 1; Image clamps fillAmount to the 0 to 1 range.
            loadIm.fillAmount += Time.smoothDeltaTime * 0.2f;
        }
        else
        {
            // A Unity AsyncOperation holds its progress at 0.9 and does not switch scenes until
            // this is set.
            CustomLevelLoader.Instance.levelAsync.allowSceneActivation = true;
        }

        // This runs after the increment, so in this range the bar shows the loader's value; for
        // example, a fill of 0.95 with progress 0.9 becomes 0.9.
        if ((CustomLevelLoader.Progress >= 0.9) && (CustomLevelLoader.Progress <= 1.0))
        {
            loadIm.fillAmount = CustomLevelLoader.Progress;
        }
    }

    public void RemoveAds()
    {
        // Clearing the flag before the purchase call lets Update release scene activation once the
        // bar is full.
        startWindow = false;
        startScreen.SetActive(false);
        InAppSubway.Instance.BuyNoADS();
    }

    private void ExitFullScreen()
    {
        startWindow = false;
    }


    private IEnumerator LerpClock()
    {
        var finishTime = Time.time + duration;
        var startTime = 0;
        float t;

        while (Time.time < finishTime)
        {
            // t rises from 0 toward 1; with duration 1, a quarter second in gives t = 0.25 and a
            // fill of 0.25. The loop exits as soon as time reaches finishTime, so the last frame
            // can leave the fill just under 1.
            t = (finishTime - Time.time)/duration;
            t = 1.0f - t;
            Clock.fillAmount = Mathf.Lerp(startTime, 1, t);
            yield return null;
        }
    }

    private IEnumerator LerpGirl()
    {
        var finishTime = Time.time + durationGirl;

        float t;

        while (Time.time < finishTime)
        {
            t = (finishTime - Time.time)/durationGirl;
            t = 1.0f - t;
            // The lerp starts from the current color each frame rather than from a fixed start, so
            // the color closes in faster than linearly; at t = 0.5 it covers half the remaining
            // gap in that frame.
            Girl.color = Color32.Lerp(Girl.color, Color.white, t);
            yield return null;
        }
    }

    private IEnumerator LerpStart()
    {
        var finishTime = Time.time + durationGirl;
        float t;

        while (Time.time < finishTime)
        {
            t = (finishTime - Time.time)/durationGirl;
            t = 1.0f - t;
            // This uses the same compounding lerp as LerpGirl, but toward transparent, to fade the
            // start image.
            StartScreen.color = Color32.Lerp(StartScreen.color, Color.clear, t);
            yield return null;
        }
    }


    private IEnumerator LerpColor()
    {
        var finishTime = Time.time + durationColor;
        var startColor = Color.white;

        float t;

        while (Time.time < finishTime)
        {
            t = (finishTime - Time.time)/durationColor;
            t = 1.0f - t;
            // This lerp starts from a fixed white, so the change to green is linear over
            // durationColor seconds.
            Clock.color = Color32.Lerp(startColor, Color.green, t);
            yield return null;
        }
    }
}

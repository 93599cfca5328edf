/*
 * Three seconds after activation, shows the semaphore hint, pauses the game with timeScale 0 and
 * blinks the semaphore images until the next button ends the step. Deactivation stops the
 * blinking, restores full alpha, resumes time and hands control back to baseTutorial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial8_Semaphores : baseTutorial
{
    public GameObject SemaphoresUI;
    public GameObject tutorUI;
    public Button nextButton;

    public override void Activate()
    {
        // Invoke counts scaled time, so this delay runs out before the game is paused.
        Invoke("InvokeActivate", 3);
    }

    void InvokeActivate()
    {
        tutorUI.SetActive(true);
        SemaphoresUI.SetActive(true);
        StartCoroutine(AlphaObjects());
        nextButton.onClick.AddListener(Deactivate);

        Time.timeScale = 0;
        base.Activate();
    }

    public override void Deactivate()
    {
        StopAllCoroutines();
        // Needed because stopping mid-blink would leave the images partly transparent.
        AlphaToDefault();
        tutorUI.SetActive(false);
        nextButton.onClick.RemoveListener(Deactivate);

        Time.timeScale = 1;
        base.Deactivate();
    }

    IEnumerator AlphaObjects()
    {
        // Realtime waits are used throughout because timeScale is 0 while this runs, and scaled
        // waits would never finish.
        yield return new WaitForSecondsRealtime(0.1f);

        UnityEngine.UI.Image[] childObjs = SemaphoresUI.GetComponentsInChildren<UnityEngine.UI.Image>();
        // Four blinks; each fades alpha from 1 toward 0 in 0.05 steps and back, roughly 20 steps
        // each way.
        for (int i = 0; i < 4; i++)
        {
            float aValue = 1;
            while (aValue > 0)
            {
                foreach (UnityEngine.UI.Image child in childObjs)
                {
                    child.color = new Color(child.color.r, child.color.g, child.color.b, aValue);
                }
                aValue -= 0.05f;
                yield return new WaitForSecondsRealtime(0.001f);
            }

            while (aValue < 1)
            {
                foreach (UnityEngine.UI.Image child in childObjs)
                {
                    child.color = new Color(child.color.r, child.color.g, child.color.b, aValue);
                }
                aValue += 0.05f;
                yield return new WaitForSecondsRealtime(0.001f);
            }

            yield return new WaitForSecondsRealtime(0.001f);
        }

        yield break;
    }

    void AlphaToDefault()
    {
        UnityEngine.UI.Image[] childObjs = SemaphoresUI.GetComponentsInChildren<UnityEngine.UI.Image>();
        foreach (UnityEngine.UI.Image child in childObjs)
        {
            child.color = new Color(child.color.r, child.color.g, child.color.b, 1);
        }
    }
}

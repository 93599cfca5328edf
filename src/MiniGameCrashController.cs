/*
 * Runs the timed crash mini-game. A one-second countdown reports remaining seconds through
 * onChange and ends in Loose unless Win arrives first through the "MiniGameWin" event or a direct
 * call. The view subscribes to the Action fields, and the static isPlaing flag is shared by every
 * instance.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MiniGameCrashController : MonoBehaviour {


    /// <summary>
    /// Static, so one running game blocks StartMiniGame on every instance until Win, Loose or
    /// OnDisable clears it.
    /// </summary>
    public  static bool isPlaing;

    public MiniGameCrashView view;

    public Action onStart = () => { };
    public Action onWin = () => { };
    public Action onLoose = () => { };
    public Action<List<object>> onChange = (List<object> obj) => { };

    [SerializeField]
    private int duration = 180;

    void OnEnable()
    {
        if (isPlaing)
        {
            // Resumes from the current value of duration, which the routine counts down, so it
            // picks up the remaining seconds.
            StartCoroutine(MiniGameRoutine(duration));
        }
        EventAgregator.AddListener("MiniGameCrash", StartMiniGame);
        EventAgregator.AddListener("MiniGameWin", Win);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("MiniGameCrash", StartMiniGame);
        EventAgregator.RemoveListener("OpenDoors", PassangersPanic);
        EventAgregator.RemoveListener("MiniGameWin", Win);
        isPlaing = false;
    }

    void StartMiniGame()
    {
        EventAgregator.Invoke("FireFightersScene");
        // Set off by the "MiniGameCrash" event. It switches scene and schedules a loss after 5
        // seconds, separate from the countdown.
        Invoke("Loose", 5f);
    }

    public void StartMiniGame(int duration)
    {
        if (!isPlaing)
        {
            this.duration = duration;
            // The view is activated before the countdown starts, so its onChange handler already
            // receives the first tick.
            view.Activate(this);
            StartCoroutine(MiniGameRoutine(duration));
            EventAgregator.AddListener("OpenDoors", PassangersPanic);
            onStart.Invoke();
            isPlaing = true;
        }
    }

    IEnumerator MiniGameRoutine(int duration)
    {
        this.duration = duration;
        while (this.duration > 0)
        {
            // The list's first element is the remaining seconds as a boxed int, which the view
            // unboxes.
            var changes = new List<object>();
            changes.Add(this.duration);
           
            onChange.Invoke(changes);
            yield return new WaitForSeconds(1);
            this.duration--;
        }
        // With 180 the view receives 180 down to 1 at one-second steps, then the player loses.
        Loose();
    }

    public void Win()
    {
        StopAllCoroutines();
        if (AchivementController.Instance) {
            AchivementController.Instance.SetAchiv("savior");
        }
        onWin.Invoke();
        EventAgregator.RemoveListener("OpenDoors", PassangersPanic);
        isPlaing = false;
    }

    void Loose()
    {
        StopAllCoroutines();
        onLoose.Invoke();
        EventAgregator.RemoveListener("OpenDoors", PassangersPanic);
        FailContainer.Instance.ActivateAfterCrash(null);
        isPlaing = false;
    }

    void PassangersPanic()
    {
        EventAgregator.Invoke("PassangersPanic");
    }
}

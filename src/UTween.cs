/*
 * Base for tweens that run on a coroutine: subclasses implement Effect and get the elapsed time in
 * seconds, which they divide by Duration to get a fraction from 0 to 1. Enabling the component
 * starts the coroutine by name and disabling stops it, so the tween restarts from zero each time
 * it is enabled. Once plays one forward pass, Loop repeats forward passes from zero, and PingPong
 * follows each forward pass with a backward one.
 */
using UnityEngine;
using System.Collections;

public abstract class UTween : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong
    }

    public float Duration = 1f;

    public bool unscaledTime;

    public Style PlayStyle;

    internal void OnEnable()
    {
        // A zero or negative Duration starts nothing, which keeps subclasses from dividing by
        // zero.
        if (Duration > 0)
        {
            StartCoroutine("EffectCoroutine");
        }
    }

    internal void OnDisable()
    {
        StopCoroutine("EffectCoroutine");
    }
    IEnumerator EffectCoroutine()
    {
        do
        {
            // Sets the start value at once, before the first frame yield, so that a Loop pass
            // snaps back to From.
            Effect(0);
            float TimePasses;
            if (unscaledTime)
            {
                TimePasses = 0;
                while (TimePasses < Duration)
                {
                    yield return new WaitForEndOfFrame();
                    // Effect gets the elapsed time before this frame's delta is added, so the
                    // forward values stay below Duration: with Duration 1 at 60 fps the calls are
                    // 0, 0, 0.0167 and so on.
                    Effect(TimePasses);
                    TimePasses += Time.unscaledDeltaTime;
                }
            }
            else
            {
                TimePasses = 0;
                while (TimePasses < Duration)
                {
                    yield return new WaitForEndOfFrame();
                    Effect(TimePasses);
                    TimePasses += Time.deltaTime;
                }
            }
            if (PlayStyle == Style.PingPong)
            {
                float TimePassesBack;
                if (unscaledTime)
                {
                    TimePassesBack = Duration;
                    // The backward pass starts at exactly Duration and counts down toward zero,
                    // stopping once the time goes below zero.
                    while (TimePassesBack >= 0)
                    {
                        yield return new WaitForEndOfFrame();
                        Effect(TimePassesBack);
                        TimePassesBack -= Time.unscaledDeltaTime;
                    }
                }
                else
                {
                    TimePassesBack = Duration;
                    while (TimePassesBack >= 0)
                    {
                        yield return new WaitForEndOfFrame();
                        Effect(TimePassesBack);
                        TimePassesBack -= Time.deltaTime;
                    }
                }
            }
        }
        while (PlayStyle != Style.Once);
    }

    protected abstract void Effect(float time);

}

/*
 * Fades a CanvasGroup's alpha from From to To over Duration.
 */
using UnityEngine;

public class UTweenAlpha : UTween
{
    public float From;
    public float To;
    private CanvasGroup myCanvasGroup;

    internal void Awake()
    {
        myCanvasGroup = GetComponent<CanvasGroup>();
        if (myCanvasGroup == null)
        {
            // A CanvasGroup is added when missing, so Effect always has one to write to.
            myCanvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
    }

    protected override void Effect(float time)
    {
        // From 0, To 1, Duration 2 and time 0.5 give alpha 0.25.
        myCanvasGroup.alpha = From + ((To - From) * time) / Duration;
    }
}

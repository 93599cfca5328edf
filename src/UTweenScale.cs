/*
 * Tweens a RectTransform between two Vector2 values, either as sizeDelta in Absolute mode or as
 * localScale in Relative mode.
 */
using UnityEngine;

public class UTweenScale : UTween
{
    public enum SystemCoord
    {
        Relative,
        Absolute
    }

    public Vector2 From;
    public Vector2 To;
    public SystemCoord CoordScale;

    private RectTransform myRectTransform;

    internal void Awake()
    {
        myRectTransform = GetComponent<RectTransform>();
    }

    protected override void Effect(float time)
    {
        if (CoordScale == SystemCoord.Absolute)
        {
            myRectTransform.sizeDelta = From + ((To - From) * time) / Duration;
        }
        else
        {
            // The Vector2 result is widened to a Vector3 with z set to 0.
            myRectTransform.localScale = From + ((To - From) * time) / Duration;
        }
    }
}

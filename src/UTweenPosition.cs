/*
 * Moves an object from From to To over Duration, in local, world or anchored UI coordinates as
 * RePosition selects.
 */
using UnityEngine;

public class UTweenPosition : UTween
{
    public enum PositionStyle
    {
        local,
        world,
        anchor
    }

    public Vector3 From;
    public Vector3 To;
    public PositionStyle RePosition;

    private RectTransform myRectTransform;

    internal void Awake()
    {
        // Only the anchor mode uses the RectTransform.
        myRectTransform = GetComponent<RectTransform>();
    }

    protected override void Effect(float time)
    {
        switch (RePosition)
        {
            case PositionStyle.local:
                // From (0,0,0), To (100,0,0), Duration 0.5 and time 0.25 give (50,0,0).
                transform.localPosition = From + ((To - From) * time) / Duration;
                break;

            case PositionStyle.world:
                transform.position = From + ((To - From) * time) / Duration;
                break;

            case PositionStyle.anchor:
                // anchoredPosition is a Vector2, so the z value of the result is dropped.
                myRectTransform.anchoredPosition = From + ((To - From) * time) / Duration;
                break;
        }
    }
}

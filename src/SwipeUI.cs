/*
 * Turns a press and release on this UI element into swipe callbacks. OnPointerDown stores the
 * press position, and OnPointerUp compares the press-minus-release vector with LenghtSwipe on each
 * axis, then runs the matching EventDelegate lists. Because the vector is start minus end,
 * dragging left gives a positive x and runs onFinishedRight. A diagonal drag can run one
 * horizontal list and one vertical list. The horizontal and vertical flags are not read here.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class SwipeUI : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Vector2 Start;
    private Vector2 End;
    public bool horizontal, vertical;
    public float LenghtSwipe;
    public List<EventDelegate> onFinishedRight = new List<EventDelegate>();
    public List<EventDelegate> onFinishedLeft = new List<EventDelegate>();
    public List<EventDelegate> onFinishedUp = new List<EventDelegate>();
    public List<EventDelegate> onFinishedDown = new List<EventDelegate>();

    public void OnPointerDown(PointerEventData eventData)
    {
        Start = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        End = eventData.position;
       
        CheckSwipe(Start, End);
    }

    void CheckSwipe(Vector2 aPoint, Vector2 bPoint)
    {
        // Press at (300,200) and release at (100,210) with LenghtSwipe 100 give (200,-10), so only
        // onFinishedRight runs; a move of exactly LenghtSwipe runs nothing.
        Vector2 currentSwipe = aPoint - bPoint;

        if (currentSwipe.x > LenghtSwipe)
        {
            if (onFinishedRight != null)
            {
                EventDelegate.Execute(onFinishedRight);
            }
        }

        if (currentSwipe.x < -LenghtSwipe)
        {
            if (onFinishedLeft != null)
            {
                EventDelegate.Execute(onFinishedLeft);
            }
        }
        if (currentSwipe.y > LenghtSwipe)
        {
            if (onFinishedUp != null)
            {
                EventDelegate.Execute(onFinishedUp);
            }
        }
        if (currentSwipe.y < -LenghtSwipe)
        {
            if (onFinishedDown != null)
            {
                EventDelegate.Execute(onFinishedDown);
            }
        }
    }
}

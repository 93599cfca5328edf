/*
 * Turns a pointer drag over this object into one of three swipe strengths. The press position is
 * stored on pointer down, and on pointer up the horizontal distance is checked against the
 * thresholds. The highest tier exceeded runs its Inspector callbacks and restarts TweenSwipe with
 * that tier's duration. Update also casts a 2D ray upward from Cursor each frame and logs when it
 * hits a collider.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Audio;

public class SwipeDailyBonus : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public TweenTransform TweenSwipe;
    public Transform Cursor;
    public float StandartDuration;
    public float StandartSwipe;
    public float FastDuration;
    public float FastSwipe;
    public float FastestDuration;
    public float FastestSwipe;
    public List<EventDelegate> onFinishedStandart = new List<EventDelegate>();
    public List<EventDelegate> onFinishedFast = new List<EventDelegate>();
    public List<EventDelegate> onFinishedFastest = new List<EventDelegate>();

    /// <summary>
    /// Start holds the press position until the matching pointer-up arrives, and End holds the
    /// release position, both in screen pixels.
    /// </summary>
    Vector2 Start;
    Vector2 End;

    public void OnPointerDown(PointerEventData eventData)
    {
        Start = eventData.position;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        End = eventData.position;
        CheckSwipe(Start, End);
    }

    private void CheckSwipe(Vector2 aPoint, Vector2 bPoint)
    {
        // Only the absolute x difference counts, so left and right swipes are treated alike and
        // vertical movement is ignored. The checks run from the fastest tier down, and the local
        // flag lets only the first match act. With thresholds 300, 150 and 50, a 200-pixel drag
        // fires only the fast tier and a 40-pixel drag fires nothing.
        Vector2 delta = aPoint - bPoint;
        bool CheckSwipe = true;

        if (Mathf.Abs(delta.x) > FastestSwipe)
        {
            if (CheckSwipe)
            {
                CheckSwipe = false;
                if (onFinishedFastest != null)
                {                   
                    EventDelegate.Execute(onFinishedFastest);
                    // The duration is set before ResetToBeginning and PlayForward, so the
                    // restarted tween runs with this tier's length.
                    TweenSwipe.duration = FastestDuration;
                    TweenSwipe.ResetToBeginning();
                    TweenSwipe.PlayForward();
                }
            }
        }

        if (Mathf.Abs(delta.x) > FastSwipe)
        {
            if (CheckSwipe)
            {
                CheckSwipe = false;
                if (onFinishedFast != null)
                {
                    EventDelegate.Execute(onFinishedFast);
                    TweenSwipe.duration = FastDuration;
                    TweenSwipe.ResetToBeginning();
                    TweenSwipe.PlayForward();
                }
            }
        }

        if (Mathf.Abs(delta.x) > StandartSwipe)
        {
            if (CheckSwipe)
            {
                CheckSwipe = false;
                if (onFinishedStandart != null)
                {
                    EventDelegate.Execute(onFinishedStandart);
                    TweenSwipe.duration = StandartDuration;
                    TweenSwipe.ResetToBeginning();
                    TweenSwipe.PlayForward();
                }
            }
        }
    }

    void Update()
    {
        RaycastHit2D Hit = new RaycastHit2D();
        // Casts up to 100 units straight up from the cursor's world position.
        Hit=Physics2D.Raycast(Cursor.transform.position,Vector2.up,100f);
        if (Hit.collider != null)
        {
            Debug.Log("Here");
        }
    }
}

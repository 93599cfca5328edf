/*
 * Turns a horizontal drag on this element into a choice between the two game modes on pgs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeModes : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public ParamsGameWindow pgs;
    private Vector2 Start;
    private Vector2 End;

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
        // A positive delta.x means the finger moved left, for example 400 to 250 gives 150. Drags
        // within 80 pixels either way do nothing.
        Vector2 delta = aPoint - bPoint;

        float x = delta.x / Screen.width;
        float y = delta.y / Screen.height;

        if (delta.x > 80f)
        {
            // Left drag opens the pass mode and right drag opens single mode.
            pgs.OpenPass();
            SoundPlayer.Instance.PlayClick();


        }

        if (delta.x < -80f)
        {
            pgs.OpenSingle();
            SoundPlayer.Instance.PlayClick();


        }
    }
}

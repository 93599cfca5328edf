/*
 * Turns a horizontal drag on this element into train browsing. The press position is kept until
 * release, and the release position decides direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeMenu : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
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
        // Start minus end, in raw pixels: dragging left from x=500 to x=400 gives delta.x=100,
        // which selects NextTrain.
        Vector2 delta = aPoint - bPoint;

        float x = delta.x / Screen.width;
        float y = delta.y / Screen.height;

        // The click sound plays for any drag past 80 pixels, even when the menu is not on train
        // selection.
        if (delta.x > 80f)
        {
            if (MenuController.Instance.StatusMenu == MenuController.statusMenu.selectTrains)
            {
                TrainUISpawner.Instance.NextTrain();
            }
            SoundPlayer.Instance.PlayClick();


        }

        if (delta.x < -80f)
        {
            if (MenuController.Instance.StatusMenu == MenuController.statusMenu.selectTrains)
            {
                TrainUISpawner.Instance.PrevTrain();
            }
            SoundPlayer.Instance.PlayClick();


        }
    }
}

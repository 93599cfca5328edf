/*
 * Styles one day card of the daily bonus strip against DailyBonusManager.curRewardNumber when it
 * starts: later days are greyed out, and only the card for the current day shows its indicator.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemDayCard : MonoBehaviour
{
    public Color32 DisableColor;
    public int DayCard;
    public Image[] ImagesCard;
    public Text[] TextsCard;
    public GameObject CurIndicator;

    private void Start()
    {
        if (DayCard > DailyBonusManager.curRewardNumber)
        {
            Disable();
        }
        if (DayCard == DailyBonusManager.curRewardNumber)
        {
            CurIndicator.SetActive(true);
        }
        else {
            CurIndicator.SetActive(false);

        }
    }
     /// <summary>
     /// Tints every listed image and text with DisableColor.
     /// </summary>
     void Disable() {
        foreach (Image img in ImagesCard)
        {
            img.color = DisableColor;
        }
        foreach (Text text in TextsCard)
        {
            text.color = DisableColor;
        }
    }
}

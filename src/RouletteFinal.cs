/*
 * On enable, shows the gold case sprite when the DailyRoulette target is Gold and the silver one
 * otherwise, then copies the text and color of the result card into the description.
 */
using UnityEngine;
using UnityEngine.UI;

public class RouletteFinal : MonoBehaviour {

    public Image Case;
    public Sprite GoldCase;
    public Sprite SilverCase;
    public Text Description;

    void OnEnable() {
        if (DailyRoulette.Instance.TargetValute == "Gold")
        {
            Case.sprite = GoldCase;
        }
        else {
            Case.sprite = SilverCase;
        }

        Description.text = DailyRoulette.Instance.ResultCard.text;
        Description.color = DailyRoulette.Instance.ResultCard.color;

    }
}

/*
 * Shows a random gold or silver reward text each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PseudoCase : MonoBehaviour {

    public Text Reward;
    public Color32 GoldColor;
    public Color32 SilverColor;

    void OnEnable() {
        // Rolls 0 to 99; only 51 to 99 pick Gold.
        float x = Random.Range(0,100);
        if (x > 50)
        {
            SetValue("Gold");
        }
        else {
            SetValue("Silver");
        }
    }

    void SetValue(string valute) {

        // x is 1 or 2 and r is 0 to 7, so gold shows 10 or 20, while silver with x=1, r=5 shows
        // 150.
        int x = Random.Range(1, 3);
        int r = Random.Range(0, 8);
        if (valute == "Gold")
        {
            Reward.text = "" + x + "0";
            Reward.text += " "+Localizator.GetString("golx");
            Reward.color = GoldColor;

        }
        if (valute == "Silver") {
            Reward.text = "" + x + "" + r + "0";
            Reward.text += " " + Localizator.GetString("silxw");
            Reward.color = SilverColor;
        }
    }
}

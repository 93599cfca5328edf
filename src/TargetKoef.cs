/*
 * Rolls a reward multiplier each time the object is enabled, shows it as x1, x2 or x3 in a
 * matching colour and passes it to DailyRoulette.Instance.ResultKoef.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetKoef : MonoBehaviour
{
    public Text Description;
    public Color32 GreatKoef;
    public Color32 NormKoef;
    public Color32 BadKoef;
    public int koef;

    void OnEnable()
    {
        CalculatePercents();
    }

    private void CalculatePercents()
    {
        // Integer Random.Range gives 0 to 99, so x1 covers 61 values (0 to 60), x2 covers 30 (61
        // to 90) and x3 covers 9 (91 to 99).
        float randomResult = Random.Range(0, 100);
        koef = 1;

        if ((randomResult >= 0) && (randomResult <= 60))
        {
            koef = 1;
            Description.text = "x1";
            Description.color = BadKoef;
        }

        if ((randomResult > 60) && (randomResult <= 90))
        {
            koef = 2;
            Description.text = "x2";
            Description.color = NormKoef;
        }
        if ((randomResult > 90) && (randomResult <= 100))
        {
            koef = 3;
            Description.text = "x3";
            Description.color = GreatKoef;
        }

        DailyRoulette.Instance.ResultKoef = koef;
    }
}

/*
 * Rolls a daily roulette prize each time the object is enabled: first the currency, then an amount
 * from a fixed table, shown with the matching colour and case sprite. The chosen currency goes to
 * DailyRoulette.Instance.TargetValute and the amounts go to ResultGold and ResultSilver. The
 * calculate method writes them once and Set writes them again 0.2 seconds later. The other
 * currency's amount is set to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetPrize : MonoBehaviour
{
    public Text Description;
    public Image OpenCase;
    public Sprite GoldCase;
    public Sprite SilverCase;

    public Color32 Gold;
    public Color32 Silver;

    public int ResultGold;
    public int ResultSilver;

    void OnEnable()
    {
        int randomResult = Random.Range(0, 100);

        // Integer Random.Range returns 0 to 99, so gold takes rolls 71 to 99, 29 of 100, and
        // silver takes the other 71.
        if (randomResult > 70)
        {
            DailyRoulette.Instance.TargetValute = "Gold";
            CalculatePercentsGold();

            Description.color = Gold;
            OpenCase.sprite = GoldCase;
        }

        else
        {
            DailyRoulette.Instance.TargetValute = "Silver";
            CalculatePercentsSilver();

            Description.color = Silver;
            OpenCase.sprite = SilverCase;
        }

        Invoke("Set", 0.2f);
    }

    /// <summary>
    /// Writes both amounts again 0.2 seconds after the roll, from the fields the calculate method
    /// filled.
    /// </summary>
    void Set()
    {
        DailyRoulette.Instance.ResultSilver = ResultSilver;
        DailyRoulette.Instance.ResultGold = ResultGold;
    }

    public void CalculatePercentsGold()
    {
        // Rolls 0 to 99: 0–5 gives 20 gold (6 rolls), 6–15 gives 18 (10), 16–30 gives 15 (15),
        // 31–60 gives 5 (30), 61–82 gives 8 (22) and 83–99 gives 4 (17).
        float randomResult = Random.Range(0, 100);
        ResultSilver = 0;

        if ((randomResult >= 0) && (randomResult <= 5))
        {
            ResultGold = 20;
            Description.text = "20 " + Localizator.GetString("golx");
        }
        if ((randomResult > 5) && (randomResult <= 15))
        {
            ResultGold = 18;
            Description.text = "18 " + Localizator.GetString("golx");
        }
        if ((randomResult > 15) && (randomResult <= 30))
        {
            ResultGold = 15;
            Description.text = "15 " + Localizator.GetString("golx");
        }
        if ((randomResult > 30) && (randomResult <= 60))
        {
            ResultGold = 5;
            Description.text = "5 " + Localizator.GetString("golx");
        }
        if ((randomResult > 60) && (randomResult <= 82))
        {
            ResultGold = 8;
            Description.text = "8 " + Localizator.GetString("golx");
        }
        if ((randomResult > 82) && (randomResult <= 100))
        {
            ResultGold = 4;
            Description.text = "4 " + Localizator.GetString("golx");
        }

        DailyRoulette.Instance.ResultGold = ResultGold;
    }

    public void CalculatePercentsSilver()
    {
        // Uses the same bands as the gold table: 250 silver on 6 rolls, 100 on 10, 80 on 15, 120
        // on 30, 60 on 22 and 50 on 17, out of 100.
        float randomResult = Random.Range(0, 100);
        ResultGold = 0;
        
        if ((randomResult >= 0) && (randomResult <= 5))
        {
            ResultSilver = 250;
            Description.text = "250 " + Localizator.GetString("silxw");
        }
        if ((randomResult > 5) && (randomResult <= 15))
        {
            ResultSilver = 100;
            Description.text = "100 " + Localizator.GetString("silxw");
        }
        if ((randomResult > 15) && (randomResult <= 30))
        {
            ResultSilver = 80;
            Description.text = "80 " + Localizator.GetString("silxw");
        }
        if ((randomResult > 30) && (randomResult <= 60))
        {
            ResultSilver = 120;
            Description.text = "120 " + Localizator.GetString("silxw");
        }
        if ((randomResult > 60) && (randomResult <= 82))
        {
            ResultSilver = 60;
            Description.text = "60 " + Localizator.GetString("silxw");
        }
        if ((randomResult > 82) && (randomResult <= 100))
        {
            ResultSilver = 50;
            Description.text = "50 " + Localizator.GetString("silxw");
        }

        DailyRoulette.Instance.ResultSilver = ResultSilver;
    }
}

/*
 * Sells the "vip" store item and, if it is bought while the end-of-trip screen shows, reworks that
 * screen's totals with VIP bonuses. Instance is the last one to wake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VipEndGame : MonoBehaviour
{

    public static VipEndGame Instance;

    public Text Mood;
    public Text Silver;
    public Text Tickets;
    public GameObject[] VipKoefs;

    private void Awake()
    {
        Instance = this;
    }

        public void RecalculateNumbers()
    {
        GameController.Instance.tickets = 0;

        Mood.GetComponent<UITweener>().PlayForward();
        Silver.GetComponent<UITweener>().PlayForward();
        Tickets.GetComponent<UITweener>().PlayForward();

        // Silver.text must hold a plain integer or Convert throws. The bonus is 10%: 250 adds 25
        // and shows 275; 255 gives 25.5, so 25 is added and 280 shown.
        int current_silver = Convert.ToInt32(Silver.text);
        float bonus_silver = (current_silver/100f) * 10;
        float full_silver = current_silver + bonus_silver;

        Stats.Silver += (int)bonus_silver;
        // Mood rises by 40, capped at 100, so 75 ends at 100.
        Stats.MainPassMood += 40;
        if (Stats.MainPassMood > 100)
        {
            Stats.MainPassMood = 100;
        }

        foreach (var item in VipKoefs)
        {
            item.SetActive(true);
        }


        Mood.text = string.Empty + (int)Stats.MainPassMood + "%";
        Silver.text = string.Empty + (int)full_silver;
        Tickets.text = "0";

    }

    public void TryBuyVip()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            if (!PELLATORStoreManager.Instance.FindItemByID("vip").bought)
            {
                PELLATORStoreManager.Instance.BuyItem(
                    PELLATORStoreManager.Instance.FindItemByID("vip"),
                    SuccessVip,
                    FailedVip
                );
            }
        }
    }

    private void SuccessVip(PELLATORItemBase item)
    {
       // Totals are reworked only while the end screen is up; CheckStatus then re-reads the store,
       // so VipStatus stays true only if the store reports the item bought.
       if(UICoinCounter.Instance.endStat)
        RecalculateNumbers();
        VipManager.Instance.VipStatus = true;
       VipManager.Instance.CheckStatus();

    }

    private void FailedVip(PELLATORItemBase item)
    {

    }

}

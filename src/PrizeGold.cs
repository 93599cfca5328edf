/*
 * A gold prize that runs the base prize effect, shows the amount in its text and adds it to the
 * player's gold.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class PrizeGold : basePrize
{

    public Text prizeText;        

    public override GameObject GetPrize(int count)
    {
        base.GetPrize(count);
        prizeText.text = count.ToString();
        Stats.Gold += count;
        // Returns its own object, whereas the base method returns null.
        return gameObject;
    }
}

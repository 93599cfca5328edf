/*
 * A silver prize that runs the base prize effect, shows the amount in its text and adds it to the
 * player's silver.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class PrizeSilver : basePrize
{
    public Text prizeText;        

    public override GameObject GetPrize(int count)
    {
        base.GetPrize(count);
        prizeText.text = count.ToString();
        // Silver is added on every call, so calling twice awards the amount twice.
        Stats.Silver += count;
        return gameObject;
    }
}

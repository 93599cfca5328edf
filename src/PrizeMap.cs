/*
 * A prize with no amount to show; it plays only the base effect and returns its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class PrizeMap : basePrize
{
    public override GameObject GetPrize(int count)
    {
        base.GetPrize(count);
        return gameObject;
    }
}

/*
 * Base for prizes: each award replays a scale tween from its start and logs the amount and object
 * name.
 */
using UnityEngine;
using System;

[System.Serializable]
public class basePrize : MonoBehaviour
{
    public TweenScale tweenScale;
    public virtual GameObject GetPrize(int count)
    {
        // Resetting before playing makes a repeated award replay the tween from the start.
        tweenScale.ResetToBeginning();
        tweenScale.PlayForward();
        UnityEngine.Debug.Log("getPrize " + count + " " + name);
        return null;
    }
}

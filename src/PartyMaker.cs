/*
 * Broadcasts PartyOn when enabled and PartyOff when disabled, so subscribed animators dance while
 * this object is active.
 */
using UnityEngine;


public class PartyMaker : MonoBehaviour
{
    private void OnEnable()
    {
        EventAgregator.Invoke("PartyOn");
    }

    private void OnDisable()
    {
        EventAgregator.Invoke("PartyOff");
    }
}

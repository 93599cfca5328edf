/*
 * Sets the traffic stat to zero each time this object is enabled.
 */
using UnityEngine;

public class BotsBlock : MonoBehaviour {

    void OnEnable()
    {
        Stats.SetTraffic(0);
    }
}

/*
 * While enabled, flips every object in Objects between shown and hidden together every TimeBetween
 * seconds, starting after StartDelay.
 */
using UnityEngine;

public class IntervalActivator : MonoBehaviour
{
    public GameObject[] Objects;
    public float TimeBetween;
    public float StartDelay;

    void OnEnable()
    {
        InvokeRepeating("Check", StartDelay, TimeBetween);
    }

    void OnDisable()
    {
        CancelInvoke("Check");
    }

    void Check()
    {
        // All objects take the opposite of Objects[0]'s state, so mixed states become uniform; an
        // empty array throws here.
        if (Objects[0].activeSelf)
        {
            foreach (var item in Objects)
            {
                item.SetActive(false);
            }
        }
        else
        {
            foreach (var item in Objects)
            {
                item.SetActive(true);
            }
        }
    }
}

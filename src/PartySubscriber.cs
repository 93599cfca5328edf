/*
 * Sets the "Dance" bool on this object's Animator in response to PartyOn and PartyOff events.
 */
using UnityEngine;

public class PartySubscriber : MonoBehaviour
{
    private Animator animC;

    private void Awake()
    {
        // Needs an Animator on the same object; the handlers use it directly.
        animC = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        // Subscribing only while enabled means events raised while disabled are missed, so the
        // dance state may be stale after re-enabling.
        EventAgregator.AddListener("PartyOn", PartyOn);
        EventAgregator.AddListener("PartyOff", PartyOff);
    }

    private void OnDisable()
    {
        EventAgregator.RemoveListener("PartyOn", PartyOn);
        EventAgregator.RemoveListener("PartyOff", PartyOff);
    }

    private void PartyOn()
    {
        animC.SetBool("Dance", true);
    }

    private void PartyOff()
    {
        animC.SetBool("Dance", false);
    }
}

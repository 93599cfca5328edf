/*
 * Raises CrashSimple and FireCrashStatus with true when this component is enabled, and with false
 * when it is disabled.
 */
using UnityEngine;

public class CrashChecker : MonoBehaviour {
    void OnEnable() {
        EventAgregator.Invoke("CrashSimple", true);
        EventAgregator.Invoke("FireCrashStatus", true);
    }
    void OnDisable() {
        EventAgregator.Invoke("CrashSimple", false);
        EventAgregator.Invoke("FireCrashStatus", false);
    }
}

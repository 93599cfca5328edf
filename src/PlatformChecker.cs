/*
 * On Awake, invokes the iOS events on iPhone players and the Android events on every other
 * platform.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlatformChecker : MonoBehaviour {

	[SerializeField]
	private UnityEvent androidEvents;
	
	[SerializeField]
	private UnityEvent iosEvents;
	
	void Awake() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) iosEvents.Invoke();
		else androidEvents.Invoke();
	}
}

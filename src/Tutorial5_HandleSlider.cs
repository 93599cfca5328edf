/*
 * Hides the disabled set, then ends the tutorial on the first slider value change of any size. The
 * enabled set appears after half a second of scaled time.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public class Tutorial5_HandleSlider : baseTutorial
{
	public GameObject[] enabled;
	public GameObject[] disabled;

	public Slider slider;

	public override void Activate()
	{
		foreach (GameObject go in disabled)
		{
			go.SetActive(false);
		}
		slider.onValueChanged.AddListener(OnValueChange);
		Invoke ("ActivateInvoke", 0.5f);
	}

	void ActivateInvoke()
	{
		foreach (GameObject go in enabled)
		{
			go.SetActive(true);
		}
		base.Activate ();
	}

	public override void Deactivate()
	{
		// Cancels a pending reveal, so the enabled objects do not appear after a change made
		// within the first half second.
		CancelInvoke ("ActivateInvoke");
		slider.onValueChanged.RemoveListener(OnValueChange);

		foreach (GameObject go in enabled)
		{
			go.SetActive(false);
		}

		base.Deactivate();
	}

	void OnValueChange(float value)
	{
		Deactivate();
	}
}

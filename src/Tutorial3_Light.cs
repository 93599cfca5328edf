/*
 * Teaches the two light buttons. After a nine-second delay it reveals both buttons and their
 * highlight markers, and swaps the enabled and disabled object sets. Each button counts only once,
 * because its handler unsubscribes itself. The second counted click brings the counter to two, and
 * Deactivate then restores both object sets.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public class Tutorial3_Light : baseTutorial
{
	public GameObject[] enabled;
	public GameObject[] disabled;

	public Button lightCabine;
	public Button lightExterior;

	public GameObject clickLight1;
	public GameObject clickLight2;

	private int _clicks = 0;

	/// <summary>
	/// The setter ends the tutorial at two: for example, a cabin click gives 1, an exterior click
	/// gives 2, and Deactivate runs.
	/// </summary>
	int clicks
	{
		get
		{
			return _clicks;
		}
		set
		{
			_clicks = value;

			if (_clicks >= 2)
			{
				Deactivate ();
			}
		}
	}

	public override void Activate()
	{
		foreach (GameObject go in disabled)
		{
			go.SetActive(false);
		}
		lightCabine.gameObject.SetActive (false);
		lightExterior.gameObject.SetActive (false);
		// Invoke uses scaled time, so the nine-second delay stretches if the game is paused.
		Invoke ("ActivateInvoke", 9f);
	}

	void ActivateInvoke()
	{
		lightCabine.onClick.AddListener(LightCabineClick);
		lightExterior.onClick.AddListener(LightExteriorClick);
		lightCabine.gameObject.SetActive(true);
		lightExterior.gameObject.SetActive(true);
		clickLight1.SetActive (true);
		clickLight2.SetActive (true);

		foreach (GameObject go in enabled)
		{
			go.SetActive(true);
		}
		base.Activate ();
	}

	public override void Deactivate()
	{
		lightCabine.onClick.RemoveListener(LightCabineClick);
		lightExterior.onClick.RemoveListener(LightExteriorClick);

		foreach (GameObject go in enabled)
		{
			go.SetActive(false);
		}

		foreach (GameObject go in disabled)
		{
			go.SetActive(true);
		}

		base.Deactivate();
	}

	void LightCabineClick()
	{
		clicks += 1;
		clickLight2.SetActive (false);
		// Unsubscribing here stops repeated presses of one button from reaching the count of two
		// on their own.
		lightCabine.onClick.RemoveListener(LightCabineClick);
	}

	void LightExteriorClick()
	{
		clicks += 1;
		clickLight1.SetActive (false);
		lightExterior.onClick.RemoveListener(LightExteriorClick);
	}
}

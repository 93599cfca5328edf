/*
 * Uses the same two-click pattern for the informator and horn buttons, with a half-second delay.
 * Both buttons and their markers appear; each click counts once and hides its own marker. The
 * second click calls Deactivate, which removes the handlers and swaps the enabled and disabled
 * sets back.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public class Tutorial4_RightPanel : baseTutorial
{
	public GameObject[] enabled;
	public GameObject[] disabled;

	public Button informator;
	public Button gudok;

	public GameObject clickInformator;
	public GameObject clickGudok;

	private int _clicks = 0;

	/// <summary>
	/// Any assignment that reaches two triggers Deactivate inside the setter, so the rest of the
	/// calling click handler runs after the tutorial has already ended.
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
		clickInformator.gameObject.SetActive(false);
		clickGudok.gameObject.SetActive (false);
		informator.gameObject.SetActive (false);
		gudok.gameObject.SetActive (false);
		Invoke ("ActivateInvoke", 0.5f);
	}

	void ActivateInvoke()
	{
		informator.onClick.AddListener(InformatorClick);
		gudok.onClick.AddListener(GudokClick);
		clickInformator.gameObject.SetActive(true);
		clickGudok.gameObject.SetActive(true);
		informator.gameObject.SetActive(true);
		gudok.gameObject.SetActive(true);

		foreach (GameObject go in enabled)
		{
			go.SetActive(true);
		}
		base.Activate ();
	}

	public override void Deactivate()
	{
		informator.onClick.RemoveListener(InformatorClick);
		gudok.onClick.RemoveListener(GudokClick);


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

	void InformatorClick()
	{
		clicks += 1;
		clickInformator.SetActive (false);
		informator.onClick.RemoveListener(InformatorClick);
	}

	void GudokClick()
	{
		clicks += 1;
		clickGudok.SetActive (false);
		gudok.onClick.RemoveListener(GudokClick);
	}
}

/*
 * Five seconds after activation, freezes time, shows the camera button with a hint and highlight,
 * and blinks the button's images. The first press hides the hint, but time stays frozen until the
 * seventh press. At that point the counter setter calls Deactivate, which stops the blinking,
 * restores alpha, hides the highlight and resumes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial7_SwitchCamera : baseTutorial
{
	public GameObject tutorUI;
	public Button cameraButton;
	public GameObject cameraLightUI;

	private int _clicks = 0;

	int clicks
	{
		get
		{
			return _clicks;
		}
		set
		{
			_clicks = value;

			// Seven presses are required: presses one to six only increment the count.
			if (_clicks >= 7)
			{
				Deactivate ();
			}
		}
	}
	
	public override void Activate()
	{
		Invoke ("InvokeActivate", 5f);
	}

	void InvokeActivate()
	{
		tutorUI.SetActive (true);
		cameraLightUI.SetActive (true);
		StartCoroutine (AlphaObjects ());
		cameraButton.gameObject.SetActive (true);
		cameraButton.onClick.AddListener (CameraClick);
		Time.timeScale = 0f;
		base.Activate ();
	}

	void CameraClick()
	{
		clicks += 1;
		tutorUI.SetActive (false);
	}

	public override void Deactivate()
	{
		// Coroutines are stopped first so that a running blink cannot override the alpha that
		// AlphaToDefault restores.
		StopAllCoroutines ();
		AlphaToDefault ();
		tutorUI.SetActive (false);
		cameraLightUI.SetActive (false);
		cameraButton.onClick.RemoveListener(CameraClick);
		Time.timeScale = 1f;
		base.Deactivate ();
	}

	IEnumerator AlphaObjects()
	{
		yield return new WaitForSecondsRealtime (0.1f);
		// GetComponentsInChildren also searches the button object itself, so its own Image, if it
		// has one, blinks along with the child images.
		var objs = cameraButton.GetComponentsInChildren<Image> ();
		for (int i = 0; i <= 3; i++)
		{
			var alpha = 1f;
			while (alpha > 0f)
			{
				foreach (var obj in objs)
				{
					obj.color = new Color (obj.color.r, obj.color.g, obj.color.b, alpha);
				}
				alpha -= 0.05f;
				yield return new WaitForSecondsRealtime (0.001f);
			}

			while (alpha < 1f)
			{
				foreach (var obj in objs)
				{
					obj.color = new Color (obj.color.r, obj.color.g, obj.color.b, alpha);
				}
				alpha += 0.05f;
				yield return new WaitForSecondsRealtime (0.001f);
			}

			yield return new WaitForSecondsRealtime (0.001f);
		}
	}

	void AlphaToDefault()
	{
		var objs = cameraButton.GetComponentsInChildren<Image> ();
		foreach (var obj in objs)
		{
			obj.color = new Color (obj.color.r, obj.color.g, obj.color.b, 1f);
		}

	}
}

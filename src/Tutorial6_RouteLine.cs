/*
 * Ten seconds after activation, shows the route line with a blinking effect and a hint, then
 * freezes time. The next button is wired one real second later, so early taps are ignored.
 * Pressing it stops the blinking, restores full opacity and resumes time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial6_RouteLine : baseTutorial
{
	public GameObject RouteLine;

	public GameObject tutorUI;
	public Button nextButton;

	private float previosSpeed;
	
	public override void Activate()
	{
		Invoke ("InvokeActivate", 10f);
	}

	void InvokeActivate()
	{
		RouteLine.SetActive(true);
		StartCoroutine (AlphaObjects ());
		tutorUI.SetActive (true);
		StartCoroutine (EnableClick(1f));
		Time.timeScale = 0f;
		base.Activate ();
	}

	/// <summary>
	/// The wait uses real time because timeScale is zero at this point, and a scaled wait would
	/// never finish.
	/// </summary>
	IEnumerator EnableClick(float wait)
	{
		yield return new WaitForSecondsRealtime (wait);
		nextButton.onClick.AddListener (Deactivate);
	}

	public override void Deactivate()
	{
		// Coroutines are stopped before AlphaToDefault so that a running fade cannot overwrite the
		// restored alpha.
		StopAllCoroutines ();
		AlphaToDefault ();
		tutorUI.SetActive (false);
		nextButton.onClick.RemoveListener(Deactivate);
		Time.timeScale = 1f;
		base.Deactivate ();
	}

	IEnumerator AlphaObjects()
	{
		yield return new WaitForSecondsRealtime (0.1f);
		var objs = RouteLine.GetComponentsInChildren<Image> ();
		// Runs four fade cycles, for i from 0 to 3. Each cycle steps alpha by 0.05 down to about
		// zero and back up, roughly twenty steps each way, with one real-time wait per step.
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
		var objs = RouteLine.GetComponentsInChildren<Image> ();
		foreach (var obj in objs)
		{
			obj.color = new Color (obj.color.r, obj.color.g, obj.color.b, 1f);
		}

	}
}

/*
 * Shows the crash mini-game countdown. The animator's "forward" flag minimizes the panel while the
 * train moves and maximizes it when the train stops. It appears 3 seconds after the controller
 * activates it and hides itself on win or loss.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class MiniGameCrashView : MonoBehaviour
{
	#region fields
	[SerializeField]
	Text time;

	[SerializeField]
	Animator animator;
	
	bool _animationForward = false;
	bool animationForward
	{
		get
		{
			return _animationForward;
		}
		set
		{
			// The animator is updated before the backing field, so a missing animator throws here.
			animator.SetBool("forward", value);
			_animationForward = value;
		}
	}
	#endregion

	private void Awake()
	{
		if (!animator)
		{
			animator = GetComponent<Animator>();
		}
	}

	#region mono
	void OnEnable()
	{
		// Reapplies the remembered state so the animator matches the last train event after
		// re-enabling.
		animator.SetBool("forward", animationForward);
		EventAgregator.AddListener("TrainStoped", MaximaizeView);
		EventAgregator.AddListener("TrainStarted", MinimizeView);
	}

	void OnDisable()
	{
		EventAgregator.RemoveListener("TrainStoped", MaximaizeView);
		EventAgregator.RemoveListener("TrainStarted", MinimizeView);
	}
	#endregion

	#region events
	void MinimizeView()
	{
		animationForward = true;
	}
	void MaximaizeView()
	{
		animationForward = false;
	}
	#endregion

	/// <summary>
	/// Each call adds handlers to the controller's Actions.
	/// </summary>
	public void Activate(MiniGameCrashController controller)
	{
		Invoke("SetActiveInvoke", 3f);

		controller.onChange += this.onControllerChange;
		controller.onWin += this.onControllerWin;
		controller.onLoose += this.onControllerLoose;
		}

	void SetActiveInvoke()
	{
		gameObject.SetActive(true);
	}

	void onControllerChange(List<object> changes)
	{
		// Adds the seconds to the zero DateTime and prints the time of day: 180 gives "00:03:00".
		// A full day or more wraps back to zero.
		DateTime date = new DateTime();
		date = date.AddSeconds((int)changes[0]);
		time.text = date.TimeOfDay.ToString();
	}

	void onControllerWin()
	{
		gameObject.SetActive(false);
	}

	void onControllerLoose()
	{
		gameObject.SetActive(false);
	}
}

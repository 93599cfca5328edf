/*
 * Runs the exam stage. Once the train enters a station, it pauses time behind a hint panel and
 * waits for the stop mini-game's result. A Good or Normal result shows the win panel, whose button
 * ends the tutorial and reveals the end-game object. A Bad or VeryBad result, or leaving the
 * station, calls Restart. Restart drops the exam subscriptions, fades in a black screen with a
 * loss panel and resets the player train. Half a second later it re-arms the station-entry
 * listener, so the exam repeats on the next arrival.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial10_Examen : baseTutorial
{
	public GameObject tutorUI;
	public GameObject winUI;
	public GameObject looseUI;
	public TrainSpawner respawnFail;
	public GameObject EndGameObject;
	public Station station;
	public Image restartBlackScreen;

	/// <summary>
	/// Removes every handler that Activate or Podpiski may have added. Restart also calls this
	/// directly, to clear them without disabling the component.
	/// </summary>
	void OnDisable()
	{
		EventAgregator.RemoveListener ("MiniGameStop_Good", Win);
		EventAgregator.RemoveListener ("MiniGameStop_Normal", Win);
		EventAgregator.RemoveListener ("MiniGameStop_Bad", Restart);
		EventAgregator.RemoveListener ("MiniGameStop_VeryBad", Restart);
		EventAgregator.RemoveListener ("ExitStation", Restart);
		EventAgregator.RemoveListener ("EnterStation", Podpiski);
	}

	public override void Activate() {
		EventAgregator.AddListener ("EnterStation", Podpiski);
	}

	void Podpiski()
	{
		// Unsubscribing first stops a later station entry from stacking duplicate exam handlers
		// while this attempt is running.
		EventAgregator.RemoveListener ("EnterStation", Podpiski);
		EventAgregator.AddListener ("MiniGameStop_Good", Win);
		EventAgregator.AddListener ("MiniGameStop_Normal", Win);
		EventAgregator.AddListener ("MiniGameStop_Bad", Restart);
		EventAgregator.AddListener ("MiniGameStop_VeryBad", Restart);
		EventAgregator.AddListener ("ExitStation", Restart);

		tutorUI.SetActive (true);
		tutorUI.GetComponent<Button> ().onClick.AddListener (AfterTutor);
		// Scaled time stays frozen until AfterTutor. StopMiniGame still runs meanwhile, because it
		// polls with yield return null, which resumes every frame.
		Time.timeScale = 0;
		StartCoroutine ("StopMiniGame");
	}

	void AfterTutor()
	{
		tutorUI.SetActive (false);
		Time.timeScale = 1;
		tutorUI.GetComponent<Button> ().onClick.RemoveListener (AfterTutor);
	}

	void Win()
	{
		winUI.SetActive (true);
		winUI.GetComponent<Button> ().onClick.AddListener (Deactivate);
	}

	public override void Deactivate()
	{
		winUI.SetActive (false);
		EndGameObject.SetActive (true);
		base.Deactivate ();
	}

	public void Restart()
	{
		// подписки экзамена снова оформит Podpiski при следующем въезде на станцию
		OnDisable ();
		restartBlackScreen.GetComponent<TweenAlphaCanvas> ().ResetToBeginning ();
		restartBlackScreen.GetComponent<TweenAlphaCanvas> ().PlayForward ();
		looseUI.SetActive (true);
		looseUI.GetComponent<Button> ().onClick.AddListener (AfterLoose);
		// The restart waits in real time, so it completes even while scaled time is paused.
		StartCoroutine (RestartCostil ());
		// Stopping by name works only because Podpiski started the coroutine with the same string.
		StopCoroutine ("StopMiniGame");
	}

	void AfterLoose()
	{
		restartBlackScreen.GetComponent<TweenAlphaCanvas> ().PlayReverse ();
		looseUI.SetActive (false);
		looseUI.GetComponent<Button> ().onClick.RemoveListener (AfterLoose);
	}

	IEnumerator RestartCostil()
	{
		// The half-second pause lets the black screen begin fading in before the train is stopped
		// and its route follower is switched off and on again.
		yield return new WaitForSecondsRealtime (0.5f);
		Train.player.trainController.speed = 0;
		Train.player.GetComponent<RouteFollower> ().enabled = false;
		Train.player.GetComponent<RouteFollower> ().enabled = true;
		EventAgregator.AddListener ("EnterStation", Podpiski);
	}

	IEnumerator StopMiniGame()
	{
		while (true) 
		{
			if (Train.player.trainController.speed <= 0) 
			{
				// The mini-game ends as soon as the player train's speed reaches zero or below;
				// its outcome then arrives through the MiniGameStop events.
				StationStopTrain_MiniGame.Instance.StopMiniGame ();
				yield break;
			}
			yield return null;
		}
	}

	IEnumerator RestartBlackScreenActivate(bool activate)
	{
		if (activate) 
		{
			while (restartBlackScreen.color.a < 1)
			{
				restartBlackScreen.color = new Color (restartBlackScreen.color.r, restartBlackScreen.color.g, restartBlackScreen.color.b, restartBlackScreen.color.a + 0.01f);
				yield return new WaitForSecondsRealtime (0.01f);
			}
			StopCoroutine (RestartBlackScreenActivate (true));
		}
		else 
		{
			while (restartBlackScreen.color.a > 0)
			{
				restartBlackScreen.color = new Color (restartBlackScreen.color.r, restartBlackScreen.color.g, restartBlackScreen.color.b, restartBlackScreen.color.a - 0.01f);
				yield return new WaitForSecondsRealtime (0.01f);
			}
			StopCoroutine (RestartBlackScreenActivate (false));
		}
	}
}

/*
 * Plays the start cut-scene, shows a hint after five seconds, and ends when the cut-scene
 * finishes, cancelling the hint if it is still pending.
 */
using UnityEngine;

public class Tutorial2_CutScene : baseTutorial
{
	public GameObject TutorUI;

	public override void Activate()
	{
		StartCutScene.Instance.gameObject.SetActive (true);
		Invoke ("ActivateInvoke", 5f);
		StartCutScene.Instance.onEndCutScene = Deactivate;
		base.Activate ();
	}

	void ActivateInvoke()
	{
		TutorUI.SetActive (true);
	}

	public override void Deactivate()
	{
		CancelInvoke ("ActivateInvoke");
		TutorUI.SetActive (false);
		base.Deactivate ();
	}
}

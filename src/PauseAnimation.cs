/*
 * Each time the object is enabled, restarts every assigned tweener from its beginning, skipping
 * missing entries.
 */
using UnityEngine;

public class PauseAnimation : MonoBehaviour
{
	// Use this for initialization
	void OnEnable ()
	{
		foreach(UITweener T in tweenAnim)
		{
			if (T)
			{
			T.enabled=false;
			T.enabled=true;
			T.ResetToBeginning();
			T.PlayForward();
			}
		}
	}

	public UITweener[] tweenAnim;
}

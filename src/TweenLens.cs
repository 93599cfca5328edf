/*
 * Drives the lens flare brightness from the tween's current factor every frame.
 */
using UnityEngine;

public class TweenLens : MonoBehaviour {
	public UITweener TweenItem;
	public LensFlare lens;
	void Update(){
		lens.brightness = TweenItem.tweenFactor;
	}
}

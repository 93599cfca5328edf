/*
 * Each physics step sets a position tween's vertical shake to plus or minus 0.0005 times the
 * player train's speed.
 */
using UnityEngine;

public class QuakeSpeed : MonoBehaviour
{
	public TweenPosition tP;

	public float koefCam;

	private void FixedUpdate()
	{
		koefCam = 0.001f * Train.player.trainController.speed;
		tP.from = new Vector3(0f, 0.5f * (0f - koefCam), 0f);
		tP.to = new Vector3(0f, 0.5f * koefCam, 0f);
	}
}

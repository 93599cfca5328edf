/*
 * Widens the camera's field of view from 50 to 60 as the player train nears top speed; after
 * AutoStop it eases back toward 50.
 */
using UnityEngine;

public class FOVSpeed : MonoBehaviour
{
	private Camera cam;

	private bool NoAutostop;

	private void Start()
	{
		cam = base.gameObject.GetComponent<Camera>();
	}

	private void Update()
	{
		if (!NoAutostop)
		{
			cam.fieldOfView = 50f + Train.player.trainController.speed / Train.player.trainController.maxSpeed * 10f;
		}
		else
		{
			cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 50f, Time.deltaTime);
		}
	}

	public void AutoStop()
	{
		NoAutostop = true;
	}
}

/*
 * Shows the player speed converted from m/s to km/h, truncated to a whole number, then divided by
 * the UI speed factor.
 */
using UnityEngine;

public class Speedometer : MonoBehaviour
{
	private TextMesh textmesh;

	private void Start()
	{
		textmesh = GetComponent<TextMesh>();
	}

	private void FixedUpdate()
	{
		textmesh.text = string.Empty + ((int)(Train.player.trainController.speed * 3.6f) / UISpeedometer.Instance.KoefSpeed).ToString("N1");
	}
}

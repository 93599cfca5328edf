/*
 * Each physics step turns a lever about InputAxis by the train's vertical input, interpolated
 * unclamped between StartHandle and EndHandle; an input of 0.5 sits midway.
 */
using UnityEngine;

public class SpeedHandle : MonoBehaviour
{
	public Transform HandleSpeed;
	public float StartHandle;
	public float EndHandle;
	public Vector3 InputAxis;

	private void FixedUpdate()
	{
		float angle = Mathf.LerpUnclamped(StartHandle, EndHandle, Train.player.trainController.vertical);
		Vector3 eulers = InputAxis * angle;
		HandleSpeed.transform.localRotation = Quaternion.Euler(eulers);
	}
}

using UnityEngine;

public class SpeedHandle : MonoBehaviour
{
	public Transform HandleSpeed;
	public float StartHandle;
	public float EndHandle;
	public Vector3 InputAxis;

	private void FixedUpdate()
	{
		float x = Mathf.LerpUnclamped(StartHandle, EndHandle, Train.player.trainController.vertical);
		Vector3 eulers = InputAxis * x;
		HandleSpeed.transform.localRotation = Quaternion.Euler(eulers);
	}
}

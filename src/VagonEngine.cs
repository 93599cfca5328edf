/*
 * In the game state, makes a car copy the locomotive's speed and turn rate each physics step,
 * point at target and move forward by rigidbody. LerpTrain starts false, so the car snaps to face
 * target. Nothing runs until train.trainController is set.
 */
using UnityEngine;

public class VagonEngine : MonoBehaviour
{
	public float speed;

	public float angularSpeed;

	public float acceleration;

	public Transform target;

	public bool LerpTrain;

	private float fixedY;

	private VagonTrain train;

	private Rigidbody rbTrain;

	private Vector3 direction;

	private Vector3 pos;

	private Quaternion toRot;

	private Quaternion rot;

	private float lastSpeed;

	private bool canRotation = true;

	private void Awake()
	{
		rbTrain = GetComponent<Rigidbody>();
		LerpTrain = false;
		train = GetComponent<VagonTrain>();
	}

	public void FixedUpdate()
	{
		if (!train.trainController)
		{
			return;
		}
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
		{
			speed = train.trainController.speed;
			angularSpeed = train.trainController.angularSpeed;
			direction = target.position - base.transform.position;
			if (canRotation)
			{
				toRot = Quaternion.LookRotation(direction);
				if (LerpTrain)
				{
					rot = Quaternion.Lerp(base.transform.rotation, toRot, Time.deltaTime * angularSpeed);
				}
				else
				{
					rot = toRot;
				}
			}
			// At 10 m/s with a 0.02 s step, the car advances 0.2 units along its current forward.
			pos = base.transform.position + base.transform.forward * speed * Time.deltaTime;
			rbTrain.MoveRotation(rot);
			rbTrain.MovePosition(pos);
		}
	}
}

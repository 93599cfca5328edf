/*
 * Moves a car by rigidbody toward ForwardVagon or BackVagon, following the last ChangeDirection
 * event, and eases speed toward a fixed 17 each physics step. A player-driven car reads
 * SpeedSlider only to snap speed to zero and to pick the acceleration rate. The speed setter
 * broadcasts TrainStoped and TrainStarted on crossing 0.01, but only while a player train exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class VagonController : MonoBehaviour
{
	public Transform ForwardVagon;

	public Transform BackVagon;

	private float angularSpeed;

	private float acceleration;

	private float maxSpeed;

	private bool isStoped;

	private float _speed;

	private bool forwardDirection;

	private float fixedY;

	private Rigidbody rbTrain;

	private Vector3 direction;

	private Vector3 pos;

	private Quaternion toRot;

	private Quaternion rot;

	private float lastSpeed;

	public bool bot;

	[SerializeField]
	private Slider SpeedSlider;

	public float speed
	{
		get
		{
			return _speed;
		}
		set
		{
			_speed = value;
			if (Train.player)
			{
				if (!isStoped)
				{
					if (speed < 0.01f)
					{
						EventAgregator.Invoke("TrainStoped");
						isStoped = true;
					}
				}
				else if (speed > 0.01f)
				{
					EventAgregator.Invoke("TrainStarted");
					isStoped = false;
				}
			}
		}
	}

	private void OnEnable()
	{
		EventAgregator.AddListener("ChangeDirection", OnChangeMovement);
	}

	private void Start()
	{
		fixedY = base.transform.position.y;
		rbTrain = GetComponent<Rigidbody>();
		maxSpeed = 17f;
		forwardDirection = true;
		acceleration = 0.05f;
		angularSpeed = 0.5f;
	}

	private void OnDisable()
	{
		EventAgregator.RemoveListener("ChangeDirection", OnChangeMovement);
	}

	public void FixedUpdate()
	{
		lastSpeed = speed;
		if (!bot)
		{
            // A slider value below 0.1 with speed under 0.2 resets speed to 0 before the lerp; a
            // value below 0.15 uses the faster 0.25 rate.
            if (SpeedSlider.value < 0.1f && speed < 0.2f)
			{
				speed = 0f;
			}
			if (SpeedSlider.value < 0.15f)
			{
				acceleration = 0.25f;
			}
			else
			{
				acceleration = 0.05f;
			}
			// From 0, at a rate of 0.05 and a 0.02 s step, speed becomes 17 × 0.001 = 0.017.
			speed = Mathf.Lerp(speed, maxSpeed * 1f, Time.deltaTime * acceleration);
		}
		else
		{
			speed = Mathf.Lerp(speed, maxSpeed * 1f, Time.deltaTime * acceleration);
			acceleration = 0.05f;
		}
		// Any fall since lastSpeed, such as the slider reset to 0, is subtracted a second time.
		if (lastSpeed > speed)
		{
			speed -= lastSpeed - speed;
		}
		angularSpeed = speed / 10f;
		if (angularSpeed < 1f)
		{
			angularSpeed = 1f;
		}
		if (forwardDirection)
		{
			direction = ForwardVagon.position - base.transform.position;
		}
		else
		{
			direction = BackVagon.position - base.transform.position;
		}
		toRot = Quaternion.LookRotation(direction);
		rot = toRot;
		// The Lerp replaces the direct toRot assignment above, so the car always turns gradually
		// at angularSpeed, which is at least 1.
		rot = Quaternion.Lerp(base.transform.rotation, toRot, Time.deltaTime * angularSpeed);
		rbTrain.MoveRotation(rot);
		pos = base.transform.position + base.transform.forward * speed * Time.deltaTime;
		rbTrain.MovePosition(pos);
	}

	public void OnChangeMovement(object forward)
	{
		forwardDirection = (bool)forward;
	}
}

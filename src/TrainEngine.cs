/*
 * Drives the locomotive. ChangeSpeed eases speed toward maxSpeed times the throttle input, and
 * FixedUpdate turns the rigidbody toward target and moves it forward by speed. maxSpeed is entered
 * in km/h and held in m/s after Awake; wear events lower it and record the damage in Stats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrainEngine : MonoBehaviour
{
	public float maxSpeed;

	public bool unbreakable;

	public float vertical;

	public Action trainStoped = delegate
	{
	};

	public Action trainStarted = delegate
	{
	};

	private bool isStoped;

	private float _speed;

	public float angularSpeed;

	public float acceleration;

	public Transform target;

	private bool canRotation = true;

	private float previosDistance = 99999f;

	public bool lerpTrain;

	private MainTrain train;

	private Rigidbody rbTrain;

	private Vector3 direction;

	private Vector3 pos;

	private Quaternion toRot;

	private Quaternion rot;

	private float lastSpeed;

	/// <summary>
	/// Reads below 0.01 return 0. The setter snaps speed to 0 and fires trainStoped once when it
	/// falls under 0.2, and fires trainStarted once when it rises above 0.2 again.
	/// </summary>
	public float speed
	{
		get
		{
			if (_speed < 0.01f)
			{
				return 0f;
			}
			return _speed;
		}
		set
		{
			_speed = value;
			if (!isStoped)
			{
				if (speed < 0.2f)
				{
					_speed = 0f;
					trainStoped();
					isStoped = true;
				}
			}
			else if (speed > 0.2f)
			{
				trainStarted();
				isStoped = false;
			}
		}
	}

	private void OnEnable()
	{
		if (Train.player && train.isPlayer)
		{
			EventAgregator.AddListener("CrashDamage", SetWear);
			EventAgregator.AddListener("Iznos", SetWear);
		}
	}

	private void OnDisable()
	{
		if (Train.player && train.isPlayer)
		{
			EventAgregator.RemoveListener("CrashDamage", SetWear);
			EventAgregator.RemoveListener("Iznos", SetWear);
		}
	}

	private void Awake()
	{
		train = GetComponent<MainTrain>();
		rbTrain = GetComponent<Rigidbody>();
		lerpTrain = true;
		if (!unbreakable && Train.player && train.isPlayer)
		{
			// Damage is subtracted in km/h before the division: 120 km/h with 30 damage gives 90 /
			// 3.6 = 25 m/s.
			maxSpeed -= Stats.GetDamageTrain(TrainSpawnManager.NameTrain);
		}
		maxSpeed /= 3.6f;
		// Below 5 m/s (18 km/h) the train is marked damaged and given 10 m/s.
		if (maxSpeed < 5f)
		{
			Stats.SetDamaged(TrainSpawnManager.NameTrain, true);
			maxSpeed = 10f;
		}
	}

	private void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			speed += 1f;
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			speed -= 1f;
		}
	}

	public void ChangeSpeed(float input)
	{
		vertical = input;
		// Each call closes a fraction of the gap: from 10 toward 20, with acceleration 1 and a
		// 0.02 s frame, speed becomes 10.2.
		speed = Mathf.Lerp(_speed, maxSpeed * input, Time.deltaTime * acceleration);
	}

	public void FixedUpdate()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
		{
			// Any drop since the last step is applied a second time, so a fall from 10 to 8 ends
			// at 6.
			if (lastSpeed > speed)
			{
				speed -= lastSpeed - speed;
			}
			lastSpeed = speed;
			if (!train.canMove)
			{
				speed = 0f;
			}
			angularSpeed = speed / 10f;
			if (angularSpeed < 1f)
			{
				angularSpeed = 1f;
			}
		}
		if (train.canMove)
		{
			if (target)
			{
				direction = target.position - base.transform.position;
			}
			// While a crash is handled, rot keeps its last value, so the train stops turning.
			if (canRotation)
			{
				toRot = Quaternion.LookRotation(direction);
				if (lerpTrain)
				{
					rot = Quaternion.Lerp(base.transform.rotation, toRot, Time.deltaTime * angularSpeed);
				}
				else
				{
					rot = toRot;
				}
			}
			pos = base.transform.position + base.transform.forward * speed * Time.deltaTime;
			rbTrain.MoveRotation(rot);
			rbTrain.MovePosition(pos);
		}
	}

	private void Crash()
	{
		StartCoroutine(CrashRoutine());
	}

	/// <summary>
	/// Each physics step measures the gap between target and PointFront. Once it stops shrinking, a
	/// Crash event carries the current speed and the train stops; turning is restored a second
	/// later.
	/// </summary>
	private IEnumerator CrashRoutine()
	{
		canRotation = false;
		while (speed > 0f)
		{
			float distanceCurrent = Vector3.Distance(target.position, train.PointFront.position);
			if (distanceCurrent < previosDistance)
			{
				previosDistance = distanceCurrent;
			}
			else
			{
				EventAgregator.Invoke("Crash", speed);
				speed = 0f;
			}
			yield return new WaitForFixedUpdate();
		}
		Invoke("InvokeCanRotation", 1f);
	}

	private void InvokeCanRotation()
	{
		canRotation = true;
	}

	private void SetWear(object param)
	{
		// param must be a boxed bool: true costs 100 km/h and false costs 20.
		bool heavyCrash = (bool)param;
		if (!unbreakable)
		{
			// Works in km/h here. At 25 m/s, or 90 km/h, a heavy loss would leave less than 20, so
			// maxSpeed stays 90 and only Stats change; a light loss leaves 70.
			maxSpeed *= 3.6f;
			float speedLoss;
			if (heavyCrash)
			{
				speedLoss = 100f;
			}
			else
			{
				speedLoss = 20f;
			}
			if (maxSpeed - speedLoss >= 20f)
			{
				Debug.Log("SetDamage");
				maxSpeed -= speedLoss;
				Stats.SetSpeedTrain(TrainSpawnManager.NameTrain);
				if (maxSpeed <= 40f)
				{
					Stats.SetDamaged(TrainSpawnManager.NameTrain, true);
				}
				Stats.SetDamageTrain(TrainSpawnManager.NameTrain, speedLoss);
			}
			else
			{
				Stats.SetSpeedTrain(TrainSpawnManager.NameTrain);
				Stats.SetDamaged(TrainSpawnManager.NameTrain, true);
				Stats.SetDamageTrain(TrainSpawnManager.NameTrain, speedLoss);
			}
			maxSpeed /= 3.6f;
		}
		if (maxSpeed < 10f)
		{
			maxSpeed = 10f;
		}
	}
}

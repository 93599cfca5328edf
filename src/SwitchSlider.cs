/*
 * Drives the player train's speed from an on-screen five-position lever. Awake spawns the lever
 * view under the game canvas only when this engine is the player's train controller, and otherwise
 * destroys the object. While enabled, it listens for the lever-change and brake events and maps
 * the view's lever position to SpeedState. FixedUpdate then eases engine.speed toward that state's
 * target every physics step.
 */
using UnityEngine;

public class SwitchSlider : MonoBehaviour
{
	public enum StateSpeed
	{
		X2 = 0,
		X1 = 1,
		O = 2,
		T1 = 3,
		T2 = 4
	}

	private TrainEngine engine;

	private SwitchSliderView view;

	public StateSpeed SpeedState;

	private void Awake()
	{
		engine = GetComponent<TrainEngine>();
		if (Train.player.trainController == engine)
		{
			view = Resources.Load<SwitchSliderView>("InterfacePrefabs/SwitchSliderView");
			view = Object.Instantiate(view);
			view.transform.SetParent(EndGameNextButton.Instance.GameCanvas.transform, false);
		}
		else
		{
			Object.Destroy(base.gameObject);
			Debug.LogError("Train" + base.gameObject.name + "can't use TrainSliderControls becose is not a player");
		}
	}

	private void OnEnable()
	{
		if (view)
		{
			view.Activate();
			EventAgregator.AddListener("BrakeSpeed", StopSpeed);
			EventAgregator.AddListener("ChangeSpeedSwitch", ChangeSpeed);
			// Activate resets the view's lever to 0, but the state starts at T2, full brake, until
			// the first lever event arrives.
			SpeedState = StateSpeed.T2;
		}
	}

	private void OnDisable()
	{
		if (view)
		{
			view.Deactivate();
			EventAgregator.RemoveListener("BrakeSpeed", StopSpeed);
			EventAgregator.RemoveListener("ChangeSpeedSwitch", ChangeSpeed);
		}
	}

	private void ChangeSpeed()
	{
		// Lever positions 2 and 1 map to throttle states and -1 and -2 to brake states; any other
		// value falls back to T2.
		switch (view.currentSwitch)
		{
		case 2:
			SpeedState = StateSpeed.X2;
			break;
		case 1:
			SpeedState = StateSpeed.X1;
			engine.ChangeSpeed(0.1f);
			break;
		case 0:
			SpeedState = StateSpeed.O;
			break;
		case -1:
			SpeedState = StateSpeed.T1;
			break;
		case -2:
			SpeedState = StateSpeed.T2;
			break;
		default:
			SpeedState = StateSpeed.T2;
			break;
		}
	}

	private void FixedUpdate()
	{
		// A near-zero vertical, such as the 0 that T2 sets, gives the faster 0.25 easing rate.
		if (engine.vertical < 0.15f)
		{
			engine.acceleration = 0.25f;
		}
		else
		{
			engine.acceleration = 0.05f;
		}
		switch (SpeedState)
		{
		case StateSpeed.X2:
			// With deltaTime 0.02 and acceleration 0.25, t is 0.0025, so each step closes 0.25% of
			// the gap to 90% of maxSpeed.
			engine.speed = Mathf.Lerp(engine.speed, engine.maxSpeed * 0.9f, Time.deltaTime * 0.5f * engine.acceleration);
			break;
		case StateSpeed.X1:
			engine.speed = Mathf.Lerp(engine.speed, engine.maxSpeed * 0.65f, Time.deltaTime * 0.4f * engine.acceleration);
			break;
		case StateSpeed.O:
			if (engine.speed > 0f)
			{
				engine.speed = Mathf.Lerp(engine.speed, engine.speed -= Time.deltaTime * 90f, Time.deltaTime * engine.acceleration);
				engine.vertical = 0.5f;
			}
			break;
		case StateSpeed.T1:
			if (engine.speed > 0f)
			{
				engine.speed = Mathf.Lerp(engine.speed, engine.speed -= Time.deltaTime * 880f, Time.deltaTime * engine.acceleration);
			}
			else
			{
				engine.speed = 0f;
			}
			if (engine.speed < 0.2f)
			{
				engine.speed = 0f;
			}
			engine.vertical = 0.2f;
			break;
		case StateSpeed.T2:
			if (engine.speed > 0f)
			{
				engine.speed = Mathf.Lerp(engine.speed, 0f, Time.deltaTime * engine.acceleration);
			}
			else
			{
				engine.speed = 0f;
			}
			engine.vertical = 0f;
			// Snapping to 0 below 0.2 ends the approach toward zero, which Lerp alone never
			// reaches.
			if (engine.speed < 0.2f)
			{
				engine.speed = 0f;
			}
			break;
		}
	}

	/// <summary>
	/// The brake event forces full brake and moves the view's lever to -2, so the label reads B2.
	/// </summary>
	private void StopSpeed()
	{
		SpeedState = StateSpeed.T2;
		view.currentSwitch = -2;
		view.CheckColor();
	}
}

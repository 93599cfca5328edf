/*
 * Switches the player train between the cabin camera, the extra cameras in CamObjects and the
 * station camera. ChangeCam cycles an index where 0 means the cabin camera. The static evtCam
 * event hides the extra cameras. Train state changes hide the cabin camera while standing at a
 * station and show it otherwise.
 */
using UnityEngine;
using UnityEngine.Events;

public class TrainUserControls : MonoBehaviour
{
	public class OtherCamsEvent : UnityEvent<bool>
	{
	}

	public static OtherCamsEvent evtCam = new OtherCamsEvent();

	public Camera camInside;

	public GameObject[] CamObjects;

	public bool canSwitchCamera = true;

	public static bool CanMove;

	public static bool enableOtherCams;

	private int camIndex;

	private MainTrain train;

	private void Start()
	{
		enableOtherCams = false;
		evtCam.AddListener(EnableOtherCams);
		train = GetComponent<MainTrain>();
		if (train.isPlayer)
		{
			foreach (GameObject camObject in CamObjects)
			{
				camObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// OnEnable can run before Start, so train is fetched here as well; the state subscription
	/// expects trainState to be set already.
	/// </summary>
	private void OnEnable()
	{
		if (!train)
		{
			train = GetComponent<MainTrain>();
		}
		if (train.isPlayer)
		{
			train.trainState.onStateChange += CheckTrainState;
		}
		evtCam.RemoveListener(EnableOtherCams);
	}

	private void OnDisable()
	{
		if (train.isPlayer)
		{
			train.trainState.onStateChange -= CheckTrainState;
		}
	}

	private void OnDestroy()
	{
		evtCam.RemoveListener(EnableOtherCams);
	}

	public void EnableOtherCams(bool input)
	{
		if (!input)
		{
			foreach (GameObject camObject in CamObjects)
			{
				camObject.SetActive(false);
			}
		}
	}

	public void GoInside()
	{
		// Resetting camIndex to 0 means the next ChangeCam shows CamObjects[1].
		camInside.gameObject.SetActive(true);
		camInside.gameObject.GetComponent<Camera>().enabled = true;
		EnableOtherCams(false);
		camIndex = 0;
		if (train.currentStation)
		{
			train.currentStation.stationCamera.SetActive(false);
		}
	}

	private void CheckTrainState(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{
			camInside.gameObject.SetActive(false);
		}
		else
		{
			camInside.gameObject.SetActive(true);
		}
		// Entering a station shows the cabin camera and hides every extra camera.
		if (state == TrainState.State.onStationEnter)
		{
			camInside.gameObject.SetActive(true);
			foreach (GameObject camObject in CamObjects)
			{
				camObject.SetActive(false);
			}
		}
	}

	private void GoOutside()
	{
		if (train.currentStation && train.currentStation.stationCamera)
		{
			EventAgregator.Invoke("StandartCam");
			camInside.gameObject.SetActive(false);
			train.currentStation.stationCamera.gameObject.SetActive(true);
		}
	}

	public void ChangeCam()
	{
		if (!canSwitchCamera)
		{
			return;
		}
		SoundPlayer.Instance.Play("tumbler", 1f);
		AnalyticsGame.ControlCamera();
		// The index wraps to 0 after the last entry, so with three entries it runs 1, 2, 0.
		// CamObjects[0] is never shown; the cabin camera takes its place.
		camIndex++;
		if (camIndex > CamObjects.Length - 1)
		{
			camIndex = 0;
		}
		foreach (GameObject camObject in CamObjects)
		{
			camObject.SetActive(false);
		}
		if (camIndex != 0)
		{
			CamObjects[camIndex].SetActive(true);
		}
		else
		{
			camInside.gameObject.SetActive(true);
		}
	}
}

/*
 * Base for locomotives and cars. It holds door sets, passengers and references to the train's
 * components, and a static field holds the player train.
 */
using System.Collections.Generic;
using UnityEngine;

public class Train : MonoBehaviour
{
	/// <summary>
	/// Set by MainTrain.Awake when isPlayer is ticked.
	/// </summary>
	public static MainTrain player;

	public string NameTrain;

	public bool canMove;

	public Station currentStation;

	public Doors[] leftDoors;

	public Doors[] rightDoors;

	public Collider stayCollider;

	public List<PassangerController> passangersInTrain;

	public bool UnlockReverse;

	public Transform vagonLink;

	public Transform backLink;

	[HideInInspector]
	public TrainUserControls trainUserController;

	[HideInInspector]
	public RouteFollower routeFollower;

	[HideInInspector]
	public TrainEngine trainController;

	[HideInInspector]
	public ControlManager controlManager;

	[HideInInspector]
	public TrainState trainState;

	[HideInInspector]
	public DoorsController doorsController;

	[HideInInspector]
	public TrainSpeedLimits trainSpeedLimits;

	[HideInInspector]
	public CrashTrain crashTrain;

	[HideInInspector]
	public TrainPassangerMood mood;

	public List<Transform> doorsPosition = new List<Transform>();

	public bool ReverseVagon;

	public MainTrain mainTrain;

	public DoorSound soundDoors;

	public FPSController PlayerPassanger;

	public AutoInformator InformatorTrain;

	/// <summary>
	/// Swaps the left and right doors index by index, so rightDoors needs at least as many entries
	/// as leftDoors. It then flags the car as reversed and broadcasts ReverseVagon to the model
	/// listeners.
	/// </summary>
	public void ReverseModelVagon()
	{
		Doors leftDoor;
		for (int i = 0; i < leftDoors.Length; i++)
		{
			leftDoor = leftDoors[i];
			leftDoors[i] = rightDoors[i];
			rightDoors[i] = leftDoor;
		}
		ReverseVagon = true;
		EventAgregator.Invoke("ReverseVagon");
	}

	//пассажир вошёл в поезд игрока: считаем его
	public void OnAddPassanger(PassangerController passanger)
	{
		if (!mainTrain.isPlayer)
			return;
		// Mood is switched on only for the first passenger into an empty train, and only when a
		// MoodManager exists.
		if (GameController.Instance.passangersInTrain == 0 && MoodManager.Instance != null)
			MoodManager.Instance.SetMood(true);
		GameController.Instance.passangersTransfered += 1;
		GameController.Instance.passangersInTrain += 1;
		UIPassangersCount.Instance.SignalPassengers();
		EventAgregator.Invoke("PassengerTick");
	}
}

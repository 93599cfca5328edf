/*
 * Wires up a train's sibling components in Awake, adding ControlManager, TrainState,
 * DoorsController and TrainSpeedLimits when they are missing, and registers the train as the
 * static player when isPlayer is ticked.
 */
using UnityEngine;

public class MainTrain : Train
{
	public bool isPlayer;

	public Train[] vagons;

	public Transform PointFront;

	private void Awake()
	{
		if (isPlayer)
		{
			player = this;
		}
		// Every MainTrain points mainTrain at itself, so Train code such as OnAddPassanger can
		// check isPlayer through it.
		mainTrain = this;
		trainController = GetComponent<TrainEngine>();
		controlManager = GetComponent<ControlManager>();
		if (!controlManager)
		{
			controlManager = base.gameObject.AddComponent<ControlManager>();
		}
		trainState = GetComponent<TrainState>();
		crashTrain = GetComponentInChildren<CrashTrain>();
		if (trainState == null)
		{
			trainState = base.gameObject.AddComponent<TrainState>();
		}
		doorsController = GetComponent<DoorsController>();
		if (!doorsController)
		{
			doorsController = base.gameObject.AddComponent<DoorsController>();
		}
		mood = GetComponentInChildren<TrainPassangerMood>();
		routeFollower = GetComponent<RouteFollower>();
		trainSpeedLimits = GetComponent<TrainSpeedLimits>();
		if (trainSpeedLimits == null)
		{
			trainSpeedLimits = base.gameObject.AddComponent<TrainSpeedLimits>();
		}
		if (isPlayer)
		{
			// Only the player train looks up user controls; on other trains this field stays null.
			trainUserController = GetComponentInChildren<TrainUserControls>();
		}
	}
}

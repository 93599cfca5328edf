using UnityEngine;

//открывает двери, когда поезд остановился на станции, и закрывает их, когда он трогается
public class DoorsController : MonoBehaviour
{
	[Header("Через сколько секунд после остановки открываются двери:")]
	public float openDelay = 1f;

	public bool isOpened;

	MainTrain train;

	void Start()
	{
		train = GetComponent<MainTrain>();
		if (!train.trainController)
			return;
		train.trainController.trainStoped += OnTrainStoped;
		train.trainController.trainStarted += OnTrainStarted;
	}

	void OnDestroy()
	{
		if (!train || !train.trainController)
			return;
		train.trainController.trainStoped -= OnTrainStoped;
		train.trainController.trainStarted -= OnTrainStarted;
	}

	void OnTrainStoped()
	{
		if (train.currentStation && train.trainState.GetCurentState() == TrainState.State.onStationEnter)
			Invoke("OpenDoors", openDelay);
	}

	void OnTrainStarted()
	{
		CancelInvoke("OpenDoors");
		if (isOpened)
			CloseDoors();
	}

	public void OpenDoors()
	{
		isOpened = true;
		SetDoors(true, train.currentStation.leftDoors, train.currentStation.rightDoors);
		train.trainState.SetState(TrainState.State.onStationStay);
		if (train.isPlayer || train.PlayerPassanger)
			EventAgregator.Invoke("OpenDoors");
	}

	public void CloseDoors()
	{
		isOpened = false;
		SetDoors(false, true, true);
		train.trainState.SetState(TrainState.State.onStationExit);
		if (train.isPlayer || train.PlayerPassanger)
			EventAgregator.Invoke("CloseDoors");
	}

	void SetDoors(bool open, bool left, bool right)
	{
		Train[] cars = new Train[train.vagons.Length + 1];
		cars[0] = train;
		train.vagons.CopyTo(cars, 1);
		foreach (Train car in cars)
		{
			if (left)
				SetDoors(car.leftDoors, open);
			if (right)
				SetDoors(car.rightDoors, open);
		}
		if (train.soundDoors)
			train.soundDoors.Play(open);
	}

	void SetDoors(Doors[] doors, bool open)
	{
		foreach (Doors door in doors)
		{
			if (open)
				door.Open();
			else
				door.Close();
		}
	}
}

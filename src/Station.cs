using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Station : MonoBehaviour 
{

	[Header("Для автоинформатора:")]
	public int IndexStation; //Какая станция по счету: 0 - первая
	public string NameStation; //Название станция
	[Header("Указатели для окончания игровой сессии:")]
	public bool stopForward; //Конечная в прямом направлении?
	public bool stopBackward; //Конечная в обратном направлении?
	[Header("Указатели для конечных станций:")]
	public bool EndStationForward; //Станция конечная для capital line в прямом
	public bool EndStationBackward; //Станция конечная для capital line в обратном
	public bool EndCircleStation; //Станция конечная на ринговой линии coastal_line
	[Header("Звуки прибытия на станцию:")]
	public AudioSource arrived; //Звук приезда
	[Header("Звук толпы:")]
	public AudioSource ambience;
	[Header("Позиции рекомендуемых точек остановки на станции:")]
	public Transform stopPositionForward;
	public Transform stopPositionBackward;
	[Header("Зоны спауна пассажиров:")]
	public Collider PassSpawnForward;
	public Collider PassSpawnReverse;
	[Header("Действующая зона спауна пассажиров:")]
	public Collider passangerSpawnCollder;
	[Header("C какой стороны открываем двери:")]
	public bool leftDoors;
	public bool rightDoors;

	[Header("Следящая камера за поездом:")]
	public GameObject LookAtCamera;
	public GameObject stationCamera;

	//пассажир, который с тобой в дороге
	public FPSController playerPassanger;

	[Header("Лист пассажиров станции:")]
	public List<PassangerController> passangers = new List<PassangerController>();

	[Header("Точки выхода пассажиров со станции:")]
	public List<Transform> exitPoint = new List<Transform>();

	public List<Transform> passSpawnForwardAdditionalPoint = new List<Transform>();
	public List<Transform> passSpawnReverseAdditionalPoint = new List<Transform>();

	int currentPassangersCount;
	float STATION_CORUTINE_DELAY = 0.05f;

	MainTrain tempPlayer;
	bool playerOnStation;

	public Action<Train> onTrainAriived = (obj) => {};

	

	void Start() 
	{
		//вне зависимости от режима, если есть пассажир пассажир, то создадим его здесь
		if (playerPassanger)
			SpawnPassangerSimply();
	}



    #region Passangers

	#region Neaw simple logic

	public void SpawnPassangerSimply()
	{
		int amount = PassangersManager.Instance.GetPassangerDencity() - passangers.Count;

		int countForwardPassanger = (int)(amount * (StationsManager.Instance.GetNextStations(this).Count / (float)(StationsManager.Instance.stations.Count - 1)));
		int countReversePassanger = (int)(amount * (StationsManager.Instance.GetPreviosStations(this).Count / (float)(StationsManager.Instance.stations.Count - 1)));

		//задаем переднию партию пассажиров
		for (int i = 0; i < countForwardPassanger; i++)
		{
			PassangerController passanger;
			//если на станции определена точка спауна,то создаем пассажира в определенной точке
			//иначе создаем пассажира в любой точке коллайдера
			if (passSpawnForwardAdditionalPoint.Count > i)
			{
				passanger = PassangersManager.Instance.GetNewPassanger(passSpawnForwardAdditionalPoint[i].position, Quaternion.identity);
			}
			else
			{
				passanger = PassangersManager.Instance.GetNewPassanger(Utils.GetRandomPositionInsideCollider(PassSpawnForward), Quaternion.identity);
			}
			
			passanger.station = this;
			passanger.stayCollider = PassSpawnForward;
			passanger.targetStation = StationsManager.Instance.GetNextStations(this)[UnityEngine.Random.Range(0, StationsManager.Instance.GetNextStations(this).Count)];
			passangers.Add(passanger);
			onTrainAriived += passanger.CheckTrain;
			currentPassangersCount++;
			passanger.transform.parent = transform;
		}

		//задаем пассажиров обратной партии
		for (int i = 0; i < countReversePassanger; i++)
		{
			PassangerController passanger;
			//если на станции определена обратная точка спауна, то создаем пассажира в этой точке,
			//иначе создаем пассажира в любой точке коллайдера
			if (passSpawnReverseAdditionalPoint.Count > i)
			{
				passanger = PassangersManager.Instance.GetNewPassanger(passSpawnReverseAdditionalPoint[i].position, Quaternion.identity);
			}
			else
			{
				var targetPosition = Utils.GetRandomPositionInsideCollider(PassSpawnReverse);
				passanger = PassangersManager.Instance.GetNewPassanger(Utils.GetRandomPositionInsideCollider(PassSpawnReverse), Quaternion.identity);
			}
			
			passanger.station = this;
			passanger.stayCollider = PassSpawnReverse;
			passanger.targetStation = StationsManager.Instance.GetPreviosStations(this)[UnityEngine.Random.Range(0, StationsManager.Instance.GetPreviosStations(this).Count)];
			passangers.Add(passanger);
			onTrainAriived += passanger.CheckTrain;
			currentPassangersCount++;
			passanger.transform.parent = transform;
		}
	}
	#endregion

	public void KillAllPassangers()
	{
		for (int i = 0; i < passangers.Count; i++) {
			onTrainAriived -= passangers[i].CheckTrain;
			currentPassangersCount--;

			PassangersManager.Instance.ReturnPassanger(passangers[i]);
		}

		passangers.Clear();
	}
	#endregion

	public void TrainStopped(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{
		}
	}

	public void OnStationEnter(MainTrain t)
	{
		if (t.isPlayer){
			playerOnStation = true;

			//проверка для аудио
			t.trainState.onStateChange += TrainPlayerOnlyCheck;

			//выводим атмосферный шум с козликом
			ambience.gameObject.SetActive(true);

			//возможно для старта поездки с последней остановки
			if (StationsManager.Instance != null) {
				StationsManager.Instance.playerLastStation = this;
			}
			
			//запускаем события конечной станции, дабы узнать что мы закончили игру
			if (EndCircleStation && Stats.CharacterMode == CharacterMode.Empty) {
				tempPlayer = t;
				tempPlayer.trainState.onStateChange += TryEndGame;
			}
		}

		onTrainAriived(t);
		bool firstEnter = t.currentStation != this;
		t.currentStation = this;
		t.trainState.SetState(TrainState.State.onStationEnter);

		if (t.isPlayer){
			EventAgregator.Invoke("EnterStation");
		}

		//игрок-пассажир видит название станции
		if (t.PlayerPassanger)
			EventAgregator.Invoke("PopUpEnterStation", IndexStation);

		if (TrainSpeedControlManager.Instance != null)
			TrainSpeedControlManager.Instance.ticketForOut = true;

		if (firstEnter)
		{
			if (UserSettings.SoundVolume > 0.1f) {
				arrived.enabled = true;
				arrived.volume = UserSettings.SoundVolume;
				arrived.Play ();
			}

			if(t.isPlayer) TrainUserControls.evtCam.Invoke(false);
		}

        
	}

	//По приезду поезда на конечную последнюю станцию, запускается экран успеха в гейм контроллере.
	void TryEndGame(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{

			//отключаем проверку
			tempPlayer.trainState.onStateChange -= TryEndGame;
			
			tempPlayer = null;

			if (UICoinCounter.Instance != null) {
				UICoinCounter.Instance.SelectEndGame (true);
			}

		}
	}



	void TrainPlayerOnlyCheck(TrainState.State state)
	{
		if (state == TrainState.State.onStationStay)
		{
			if (!PlayerPrefsHelper.GetBool ("young_explorerAchivStation" + SceneManager.GetActiveScene().buildIndex + IndexStation)) {
				PlayerPrefsHelper.SetBool ("young_explorerAchivStation" + SceneManager.GetActiveScene().buildIndex + IndexStation, true);
				if(AchivementController.Instance) AchivementController.Instance.SetAchiv("young_explorer");
			}

			if (playerOnStation)
				stationCamera.SetActive(true);
		}
		else
		{
			if (playerOnStation)
				stationCamera.SetActive(false);
		}
	}



	public void OnStationExit(MainTrain t)
	{
		if (t.isPlayer){
			playerOnStation = false;

			t.trainState.onStateChange -= TrainPlayerOnlyCheck;
			EventAgregator.Invoke("StandartCam");
			EventAgregator.Invoke("ExitStation");

			ambience.gameObject.SetActive(false);

			if (EndCircleStation && tempPlayer){
				tempPlayer.trainState.onStateChange -= TryEndGame;
				tempPlayer = null;

				if (UICoinCounter.Instance != null) {
					UICoinCounter.Instance.SelectEndGame (true);
				}
			}
		}

		if (t.currentStation == this)
		{
			arrived.enabled = false;
			if(t.isPlayer) TrainUserControls.evtCam.Invoke(true);
		}
		t.currentStation = null;
		t.trainState.SetState(TrainState.State.inTunnel);
	}

	//проверка для того есть ли вообще пассажиры, которые могут зайти в поезд
	public bool HasAnyPassangersToGoToTrain()
	{
		for (int i = 0; i < passangers.Count; i++) {
			if (passangers [i]) {
				return true;
			}
		}

		return false;
	}

	public void DeletePassanger(PassangerController passanger)
	{
		passangers.Remove (passanger);
		onTrainAriived -= passanger.CheckTrain;
		currentPassangersCount--;
	}
}

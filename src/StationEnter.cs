using UnityEngine;

public class StationEnter : MonoBehaviour 
{
	public bool enter;
	public Station station;
	public bool finish;

	[Header("Табло времени на станции:")]
	public TimerItem itemTablo;

	public Transform Target;
	public Transform StartTarget;

	void Start () 
	{
	
	}


	//время прибытия в станцию и время отправления
	public void StationFunction(MainTrain train)
	{
		//если действие при входе в поезд верно - то включаем остановку, иначе выключаем
		if (enter == train.routeFollower.forward)
		{
			//звук открытия дверей
			if (train.isPlayer) {
				SoundPlayer.Instance.Play ("signal_arrive", 1.0f);
			}

			if(train.isPlayer || train.PlayerPassanger) {
				//спаущнем новых пассажиров
				station.SpawnPassangerSimply();

				if(Stats.CharacterMode == CharacterMode.Empty) {

					//запускаю миниигру здесь.
					StationStopTrain_MiniGame.Instance.SetTransform (StartTarget, Target, train);

					AnalyticsGame.StationEnter (station.NameStation);

					//тут должен появиться кружочек у камеры
					CameraButton.Instance.ActivateBtn(true);

					GameController.Instance.activateHelp = false;
					GameController.Instance.speedHelp = false;
				}
			}
		

			if (station.EndStationForward && train.routeFollower.forward || station.EndStationBackward && !train.routeFollower.forward)
			{
				//автоинформатор выводит фразу последняя остановка
				if (train.InformatorTrain != null) {
					train.InformatorTrain.State = AutoInformator.StatusInfo.LastStation;
				}
			}
			else
			{
				//автоинформатор выводит сообщение о том какая следующая станция
				EventAgregator.Invoke("EnterInformatorStation");
			}

			station.OnStationEnter(train);

			var autopilot = train.GetComponent<AutopilotController>();
			if (autopilot)
			{
				autopilot.stationStopPoint = Target;
			}
		}
		//во всех остальных ситуациях выключаем режим остановки 
		else
		{
			if(train.isPlayer || train.PlayerPassanger) 
			{
				if(train.trainState.GetCurentState() == TrainState.State.onStationEnter)
					TrainSpeedControlManager.Instance.TicketForOutStation(train);

				station.KillAllPassangers();

				if(Stats.CharacterMode == CharacterMode.Empty) 
				{
					//выключаем игру, если не сделали этого
					StationStopTrain_MiniGame.Instance.StopMiniGame ();
				}

				//тут кружочек должен исчезнуть у камеры
				CameraButton.Instance.ActivateBtn(false);

				//по уходу с остановки стабильно отжимаете помощь
				GameController.Instance.activateHelp = true;
				GameController.Instance.speedHelp = true;
			}
			

			//автоинформатор не выводит сообщение о том какая следующая станция, рано еще)
			if (train.InformatorTrain != null) {
				if (train.InformatorTrain.State != AutoInformator.StatusInfo.ToDepo) {
					train.InformatorTrain.State = AutoInformator.StatusInfo.BeforeStation;
				}
			}
			station.OnStationExit(train);

			//тут обнуляется табло времени
			if(itemTablo != null)
				itemTablo.ResetTimer();
		}
	}
}

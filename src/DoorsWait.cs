/*
 * Penalizes the player through passenger mood and tickets in three cases. Closing the doors too
 * soon after opening them costs a ticket and 40 mood. Crawling below speed 1 between stations
 * costs a ticket and 10 mood every five seconds. Standing still at a station too long costs 10
 * mood each time. Door events from EventAgregator drive the door and station timers, and Start
 * waits for Train.player before it begins the slow-driving loop.
 */
using UnityEngine;
using System.Collections;

public class DoorsWait : MonoBehaviour 
{
	[Header("Сколько секунд надо ждать:")]
	public float delay;

	public static DoorsWait Instance;

	private float timeOpened;

	private float lastSpeechTime;

	private float lastCheckTime;

	bool EnableCheck;

	private float delayStation = 15;

	void OnEnable() 
	{
		EventAgregator.AddListener("OpenDoors", OnOpenDoors);
		EventAgregator.AddListener("CloseDoors", OnCloseDoors);
		// OpenDoors and CloseDoors each have two handlers, so one event both records the door time
		// and starts or ends the station check.
		EventAgregator.AddListener("OpenDoors", StartCheckStation);
		EventAgregator.AddListener("CloseDoors", EndCheckStation);
	}

	void Awake()
	{
		Instance = this;
	}

	IEnumerator Start()
	{
		while(true)
		{
			yield return null;

			if(!Train.player)
				continue;

			// StopCheckTooSlow ends this loop through StopAllCoroutines.
			StartCoroutine(CheckTooSlow());

			yield break;
		}
	}

	void OnDisable()
    {
		EventAgregator.RemoveListener("OpenDoors", OnOpenDoors);
		EventAgregator.RemoveListener("CloseDoors", OnCloseDoors);
		EventAgregator.RemoveListener("OpenDoors", StartCheckStation);
		EventAgregator.RemoveListener("CloseDoors", EndCheckStation);
    }

	private void OnOpenDoors()
    {
		//сохраняем время когда открыли двери
		timeOpened = Time.timeSinceLevelLoad;
    }

	//если анимация закрытия дверей слишком быстрая
	private void OnCloseDoors()
    {
        // Example: delay 5, doors opened at 12.0 and closed at 15.0 gives 3, which is not above 5,
        // so the penalty branch runs. A gap of exactly delay is also penalized.
        if(Time.timeSinceLevelLoad - timeOpened > delay)
		{
			
		} 
		else
		{
			CDebug.Log("Слишком быстро закрыли двери");

			//закрывать двери и сразу ехать - ШТРАФ
			if (MoodManager.Instance != null)
			if (MoodManager.Instance.MoodState == MoodManager.State.Activated)
			{
					GameController.Instance.tickets += 1;
					UITickets.Instance.AlarmTicket();

					//штраф за закрытие дверей
					MoodManager.Instance.ChangeMood(-40);
			}

		}
    }

	public void StopCheckTooSlow()
	{
		StopAllCoroutines();
	}

	IEnumerator CheckTooSlow()
	{
		// Counts consecutive one-second ticks of crawling and drops to 0 as soon as any condition
		// fails.
		int slowSeconds = 0;

		while(true)
		{
			if(Train.player.currentStation == null && Train.player.controlManager.GetControlsType() != ControlManager.ControlsType.Autopilot)
			{
				if(Train.player.trainController.speed < 1 &&
					Train.player.trainSpeedLimits.GetCurrentLimit() != 0 &&
				   Train.player.trainState.GetCurentState () != TrainState.State.onDepoEnter)
				{
					// The counter is tested before it is incremented, so penalties fire when it
					// reads 5, 10, 15 and so on; the first tick, at 0, never fires.
					if (slowSeconds > 0 && slowSeconds % 5 == 0 && MoodManager.Instance != null && MoodManager.Instance.MoodState == MoodManager.State.Activated) {
						GameController.Instance.tickets += 1;
						FailContainer.Instance.WrongStop ++;
						AnalyticsGame.TicketWrongStop(); 

						if (WarningWindow.Instance != null) {
							WarningWindow.Instance.SetWarning(4);
						}

						UITickets.Instance.AlarmTicket();

						//штраф за низкую скорость движения
						MoodManager.Instance.ChangeMood(-10);
					}

					// At 10, 20 and so on, the achievement and the five-second penalty fire on the
					// same tick.
					if (slowSeconds > 0 && slowSeconds % 10 == 0 && AchivementController.Instance) {
						AchivementController.Instance.SetAchiv("blackout");
					}

					slowSeconds++;
				} else {
					slowSeconds = 0;
				}
			}
			else
			{
				slowSeconds = 0;
			}

			yield return new WaitForSeconds(1);
		}

	}

	void StartCheckStation()
	{
		lastCheckTime = Time.timeSinceLevelLoad;

		// The first CheckStation call comes 10 seconds after the doors open, then one follows
		// every second.
		if (MoodManager.Instance.MoodState == MoodManager.State.Activated) {
			//начинаем выводить некоторое время на остановке -10
			InvokeRepeating("CheckStation", 10, 1);
		}

	}

	//начало новой игры, где мы сразу стоим на время
	public void StartCheckFirst()
	{
		// Unlike StartCheckStation, this has no mood-state test; CheckStation tests the mood state
		// itself before changing mood.
		lastCheckTime = Time.timeSinceLevelLoad;

		//начинаем выводить некоторое время на остановке -10
		InvokeRepeating("CheckStation", 10, 1);
	}

	void CheckStation()
	{
		//если время остановки больше, какого-то этапа, то шлем -10
		if (Time.timeSinceLevelLoad > lastCheckTime + delayStation && Train.player.currentStation != null && Train.player.trainController.speed < 1)
		{
			lastCheckTime = Time.timeSinceLevelLoad;
			//штраф за долгую остановку на станции: -10
			if (MoodManager.Instance != null)
				if (MoodManager.Instance.MoodState == MoodManager.State.Activated)
				MoodManager.Instance.ChangeMood(-10);
		}
	}



	void EndCheckStation()
	{
		// This cancels the repeat started by either StartCheckStation or StartCheckFirst.
		CancelInvoke("CheckStation");
	}
}

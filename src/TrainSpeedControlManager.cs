/*
 * A single scene-wide instance. Outside a station it eases speedRecomendation toward the semaphore
 * limit scaled by the UI speed factor, and it applies the penalties for leaving a station wrongly.
 */
using UnityEngine;

public class TrainSpeedControlManager : MonoBehaviour
{
	public static TrainSpeedControlManager Instance;

	[Header("Первая заддержка перед штрафом:")]
	public float overSpeedFirstTimeDelay;

	[Header("Временная заддержка перед штрафом:")]
	public float overSpeedDelay;

	[Header("Текущее превышение скорости:")]
	private float currentOverSpeedDelay;

	private float lastTimeOverSpeeded;

	[Header("Нарушение прямо сейчас:")]
	public bool isOverSpeeding;

	public float speedRecomendation;

	[HideInInspector]
	public bool inStation;

	public bool ticketForOut;

	private float speedRecomendationTarget;

	private float currentRecomendationSpeed;

	private void Awake()
	{
		// A second instance removes only this component and leaves the first as Instance.
		if (Instance)
		{
			Object.Destroy(this);
		}
		else
		{
			Instance = this;
		}
	}

	private void Start()
	{
		inStation = false;
		CameraButton.Instance.ActivateBtn(false);
		ticketForOut = false;
	}

	private void FixedUpdate()
	{
		if (!inStation)
		{
			speedRecomendationTarget = SemaphoreController.Instance.CurrentLimit / UISpeedometer.Instance.speedKoef;
			// The target and the step rate are the same value. A rise from 0 to 20 therefore takes
			// one second, while a fall from 30 to 10 moves at 10 per second and takes two.
			currentRecomendationSpeed = SemaphoreController.Instance.CurrentLimit / UISpeedometer.Instance.speedKoef;
			speedRecomendation = Mathf.MoveTowards(speedRecomendation, speedRecomendationTarget, Time.deltaTime * currentRecomendationSpeed);
		}
	}

	public void TicketForOutStation(MainTrain train)
	{
		ticketForOut = false;
		// The informator advances unless the train is heading to the depot, even during the crash
		// mini-game; only the penalties below are skipped there.
		if (train.InformatorTrain != null && !train.InformatorTrain.ToDepo)
		{
			train.InformatorTrain.NextIndex();
		}
		if (MiniGameCrashController.isPlaing)
		{
			return;
		}
		FailContainer.Instance.MissStation++;
		GameController.Instance.tickets++;
		UITickets.Instance.AlarmTicket();
		AnalyticsGame.TicketSkip();
		if (WarningWindow.Instance != null)
		{
			WarningWindow.Instance.SetWarning(1);
		}
		if (MoodManager.Instance != null && MoodManager.Instance.MoodState == MoodManager.State.Activated)
		{
			MoodManager.Instance.ChangeMood(-20f);
		}
	}
}

using UnityEngine;

//автопилот: ведёт поезд по текущему ограничению скорости, останавливается у точки остановки станции,
//ждёт с открытыми дверями и едет дальше
public class AutopilotController : MonoBehaviour
{
	[HideInInspector]
	public Transform stationStopPoint;

	[Header("Разгон и торможение, м/с за секунду:")]
	public float acceleration = 1f;
	public float deceleration = 1f;

	[Header("Сколько секунд стоим на станции с открытыми дверями:")]
	public float stationDelay = 10f;

	private MainTrain train;

	private float stopTime;

	private void Awake()
	{
		train = GetComponent<MainTrain>();
		//поезд ушёл со станции: точку остановки забываем (и выключенный автопилот)
		train.trainState.onStateChange += delegate(TrainState.State state)
		{
			if (state == TrainState.State.inTunnel)
			{
				stationStopPoint = null;
			}
		};
	}

	private void FixedUpdate()
	{
		if (!train.canMove)
		{
			return;
		}
		TrainEngine engine = train.trainController;
		float target = Mathf.Min(train.trainSpeedLimits.GetCurrentLimit(), engine.maxSpeed);
		if (stationStopPoint)
		{
			float distance = Vector3.Dot(stationStopPoint.position - train.PointFront.position, base.transform.forward);
			if (distance > 1f)
			{
				target = Mathf.Min(target, Mathf.Max(1f, Mathf.Sqrt(2f * deceleration * distance)));
			}
			else
			{
				target = 0f;
				if (train.trainState.GetCurentState() != TrainState.State.onStationStay)
				{
					stopTime = Time.time;
				}
				else if (Time.time - stopTime > Mathf.Max(stationDelay, DoorsWait.Instance ? DoorsWait.Instance.delay : 0f))
				{
					stationStopPoint = null;
				}
			}
		}
		engine.vertical = target / engine.maxSpeed;
		engine.speed = Mathf.MoveTowards(engine.speed, target, (target > engine.speed ? acceleration : deceleration) * Time.deltaTime);
	}
}

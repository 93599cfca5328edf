using UnityEngine;
using UnityEngine.UI;

//миниигра: остановить поезд как можно ближе к точке остановки на станции
public class StationStopTrain_MiniGame : MonoBehaviour
{
	public static StationStopTrain_MiniGame Instance;

	public GameObject panel;
	[Header("Насколько поезд приблизился к точке остановки:")]
	public Slider progress;

	[Header("Промах в метрах для оценок Good, Normal, Bad (дальше - VeryBad):")]
	public float good = 1f;
	public float normal = 3f;
	public float bad = 6f;

	Transform startPoint;
	Transform stopPoint;
	MainTrain train;
	bool active;

	void Awake()
	{
		Instance = this;
		panel.SetActive(false);
	}

	public bool isActiveMiniGame()
	{
		return active;
	}

	public void SetTransform(Transform start, Transform target, MainTrain mainTrain)
	{
		startPoint = start;
		stopPoint = target;
		train = mainTrain;
		active = true;
		panel.SetActive(true);
	}

	float Distance()
	{
		return Vector3.Distance(train.PointFront ? train.PointFront.position : train.transform.position, stopPoint.position);
	}

	void Update()
	{
		if (!active)
			return;
		progress.value = 1f - Mathf.Clamp01(Distance() / Vector3.Distance(startPoint.position, stopPoint.position));
		//поезд остановился - подводим итог
		if (train.trainController.speed <= 0f)
			StopMiniGame();
	}

	//итог только для стоящего поезда; проехавший станцию просто выключает игру
	public void StopMiniGame()
	{
		if (!active)
			return;
		active = false;
		panel.SetActive(false);
		if (train.trainController.speed > 0f)
			return;
		float distance = Distance();
		string result = distance < good ? "Good" : distance < normal ? "Normal" : distance < bad ? "Bad" : "VeryBad";
		EventAgregator.Invoke("MiniGameStop_" + result);
	}
}

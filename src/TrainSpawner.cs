using System.Collections.Generic;
using UnityEngine;

//точка появления поезда на маршруте: ставит головной вагон, цепляет к нему вагоны и задаёт маршрут
public class TrainSpawner : MonoBehaviour
{
	[Header("Маршрут и первая точка, к которой едет поезд:")]
	public Route route;
	public itemRoute startPoint;
	public bool forward = true;

	[Header("Спаунить здесь бота:")]
	public bool spawnBots;

	private void Start()
	{
		if (spawnBots)
		{
			SpawnTrain(TrainSpawnManager.Instance.mainBotPrefab, TrainSpawnManager.Instance.vagonPrefab).canMove = true;
		}
	}

	public Train SpawnTrain(MainTrain mainPrefab, VagonTrain vagonPrefab)
	{
		MainTrain main = Instantiate(mainPrefab, transform.position, transform.rotation);
		main.routeFollower.currentRoute = route;
		main.routeFollower.currentPoint = startPoint;
		main.routeFollower.forward = forward;

		//каждый вагон встаёт в сцепку предыдущего и смотрит на его хвост
		List<Train> vagons = new List<Train>();
		Train prev = main;
		for (int i = 0; i < GameController.Instance.vagonCount; i++)
		{
			VagonTrain vagon = Instantiate(vagonPrefab, prev.vagonLink.position, prev.vagonLink.rotation);
			vagon.Init(main, prev.backLink ? prev.backLink : prev.transform);
			vagons.Add(vagon);
			prev = vagon;
		}
		main.vagons = vagons.ToArray();

		//хвостовой вагон снимает действия точек маршрута, которые поезд проехал целиком
		if (prev != main)
		{
			RouteFollower back = prev.GetComponent<RouteFollower>();
			if (!back)
			{
				back = prev.gameObject.AddComponent<RouteFollower>();
			}
			back.backFollover = true;
		}
		return main;
	}

	//смена кабины: старый состав убираем, новый ставим здесь (игрок остаётся игроком)
	public void RespawnTrain(MainTrain lastTrain)
	{
		TrainSpawnManager manager = TrainSpawnManager.Instance;
		Train train = SpawnTrain(lastTrain.isPlayer ? manager.mainPrefab : manager.mainBotPrefab, manager.vagonPrefab);
		train.canMove = lastTrain.canMove;
		//настроение пассажиров и кнопка микрофона следят за остановками нового состава игрока
		if (lastTrain.isPlayer && MoodManager.Instance)
		{
			train.trainState.onStateChange += MoodManager.Instance.ActionOnStation;
		}
		foreach (Train vagon in lastTrain.vagons)
		{
			Destroy(vagon.gameObject);
		}
		Destroy(lastTrain.gameObject);
	}
}

using System;
using UnityEngine;

//прицепной вагон: едет за головным вагоном со скоростью его двигателя
public class VagonTrain : Train
{
	public event Action onInit = delegate { };

	public VagonEngine vagonController;

	//сцепляем вагон с составом: двигатель и состояние берём у головного вагона
	public void Init(MainTrain main, Transform target)
	{
		mainTrain = main;
		trainController = main.trainController;
		trainState = main.trainState;
		if (!vagonController)
		{
			vagonController = GetComponent<VagonEngine>();
		}
		vagonController.target = target;
		onInit();
	}
}

using System;
using UnityEngine;

//прицепной вагон: едет за головным вагоном со скоростью его двигателя
public class VagonTrain : Train
{
	public event Action onInit = delegate { };

	public VagonEngine vagonController;

	//сцепляем вагон с составом: двигатель, состояние и управление берём у головного вагона
	public void Init(MainTrain main, Transform target)
	{
		mainTrain = main;
		trainController = main.trainController;
		controlManager = main.controlManager;
		trainState = main.trainState;
		trainSpeedLimits = main.trainSpeedLimits;
		if (!vagonController)
		{
			vagonController = GetComponent<VagonEngine>();
		}
		vagonController.target = target;
		onInit();
	}
}

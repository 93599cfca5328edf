using UnityEngine;

//действие точки маршрута (itemRoute): Activate - когда голова поезда проходит точку, Deactivate - когда её проходит хвост
public abstract class IRouteActivate : MonoBehaviour
{
	public abstract void Activate(MainTrain train);

	public virtual void Deactivate(MainTrain train)
	{
	}
}

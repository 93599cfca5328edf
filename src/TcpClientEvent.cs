using System;
using UnityEngine;
using UnityEngine.Events;

// События клиента сервера карт для интерфейса; обработчики назначаются в сцене.
public class TcpClientEvent : MonoBehaviour
{
	[Serializable]
	public class IntEvent : UnityEvent<int> { }

	public static TcpClientEvent Instance;

	// Окно обновления карты: LoaderBundle передаёт 5, когда качает новую версию, и 0, когда обновления нет.
	public IntEvent ShowUpdatingPopup = new IntEvent();

	void Awake()
	{
		Instance = this;
	}
}

using System;
using UnityEngine;
using UnityEngine.UI;

//окно выбора пути на развилке: дальше по маршруту или в депо
public class ChooseWayView : MonoBehaviour
{
	public GameObject panel;
	public Button depoBtn;
	public Button nextRouteBtn;

	public event Action onDepoBtnClick;
	public event Action onNextRouteBtnClick;

	void Awake()
	{
		panel.SetActive(false);
		depoBtn.onClick.AddListener(DepoClick);
		nextRouteBtn.onClick.AddListener(NextRouteClick);
	}

	public void Show()
	{
		panel.SetActive(true);
	}

	void DepoClick()
	{
		panel.SetActive(false);
		if (onDepoBtnClick != null)
			onDepoBtnClick();
	}

	void NextRouteClick()
	{
		panel.SetActive(false);
		if (onNextRouteBtnClick != null)
			onNextRouteBtnClick();
	}
}

using System;
using UnityEngine;
using UnityEngine.UI;

//тип управления поездом: ползунок, ступенчатый ползунок, рукоятка (SwitchSlider) или автопилот.
//Включает управление выбранного типа; ботами всегда правит автопилот.
public class ControlManager : MonoBehaviour
{
	public enum ControlsType
	{
		StandartSlider,
		FixedSlider,
		SwitchSlider,
		Autopilot
	}

	public Action<ControlsType> onControlsChanged = delegate { };

	[Header("Число ступеней ступенчатого ползунка:")]
	public int fixedSteps = 4;

	private ControlsType controlsType;

	private MainTrain train;

	private UISpeedLeveler leveler;

	private void Start()
	{
		train = GetComponent<MainTrain>();
		if (train.isPlayer)
		{
			//ползунок лежит в игровом интерфейсе, который до старта выключен
			if (EndGameNextButton.Instance)
			{
				leveler = EndGameNextButton.Instance.GameCanvas.GetComponentInChildren<UISpeedLeveler>(true);
			}
			GameSettingPanel.onChangeControlls += OnChangeControlls;
			//автопилот есть с начала (выключен): станция передаёт ему точку остановки и тогда, когда его включат после въезда
			base.gameObject.AddComponent<AutopilotController>().enabled = false;
			SetControlsType(PlayerPrefsHelper.GetInt("Autopilot", 0) == 1 ? ControlsType.Autopilot : Stats.GetTypeSpeed());
		}
		else
		{
			SetControlsType(ControlsType.Autopilot);
		}
	}

	private void OnEnable()
	{
		EventAgregator.AddListener("BrakeSpeed", StopSpeed);
	}

	private void OnDisable()
	{
		EventAgregator.RemoveListener("BrakeSpeed", StopSpeed);
	}

	private void OnDestroy()
	{
		GameSettingPanel.onChangeControlls -= OnChangeControlls;
	}

	public ControlsType GetControlsType()
	{
		return controlsType;
	}

	public void SetControlsType(ControlsType type)
	{
		controlsType = type;
		SetControl<SwitchSlider>(type == ControlsType.SwitchSlider);
		SetControl<AutopilotController>(type == ControlsType.Autopilot);
		if (leveler && leveler.StandartSliderRoot)
		{
			leveler.StandartSliderRoot.SetActive(type == ControlsType.StandartSlider || type == ControlsType.FixedSlider);
		}
		onControlsChanged(type);
	}

	//включает управление нужного типа (добавляя его при первом выборе) и выключает остальные
	private void SetControl<T>(bool on) where T : MonoBehaviour
	{
		T control = GetComponent<T>();
		if (!control && on)
		{
			control = base.gameObject.AddComponent<T>();
		}
		if (control)
		{
			control.enabled = on;
		}
	}

	//тип сменили в настройках: на автопилоте он включится, когда автопилот выключат
	private void OnChangeControlls(ControlsType type)
	{
		if (controlsType != ControlsType.Autopilot)
		{
			SetControlsType(type);
		}
	}

	//ползунок задаёт двигателю долю максимальной скорости
	private void FixedUpdate()
	{
		if (!leveler || (controlsType != ControlsType.StandartSlider && controlsType != ControlsType.FixedSlider))
		{
			return;
		}
		Slider slider = leveler.slider;
		if (controlsType == ControlsType.FixedSlider)
		{
			slider.value = Mathf.Round(slider.value * fixedSteps) / fixedSteps;
		}
		train.trainController.acceleration = slider.value < 0.15f ? 0.25f : 0.05f;
		train.trainController.ChangeSpeed(slider.value);
	}

	//экстренное торможение: ползунок в ноль
	private void StopSpeed()
	{
		if (leveler)
		{
			leveler.slider.value = 0f;
		}
	}
}

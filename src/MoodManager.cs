using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class MoodManager : MonoBehaviour 
{
	public static MoodManager Instance;

	public Image AdvancedPanel;
	public Image BasePanel;

	public GameObject MoodPanel;
	public Image FillMood;

	public Text uiMood;

	Color32 CurColor;

	public Color32 GoodMood;
	public Color32 MiddleMood;
	public Color32 BadMood;

	public float MoodPercent; //-инт, мор.п-ль пассажира
	public float DurationLerp;
	public float LastPercent; //оставл. прежнее значение
	public float TargetPercent; //наше намерееное значение, которое получится если прибавить
	public float Koef; //коэффициент для обработки значений в инвоке
	public bool busy; // занят:)
	public List<float> NumbersMood = new List<float>();

	public enum State {Activated, Deactivated};
	public State MoodState;


	void Start () 
	{
		Instance = this;
		MoodPercent = 0;

		AdvancedPanel.enabled = false;
		BasePanel.enabled = true;

		Koef = 10;
		MoodState = State.Deactivated;

		//сохраним какой режим активен на данный момент
		if(!PlayerPrefsHelper.HasKey("MoodMode")){
			PlayerPrefsHelper.SetBool("MoodMode", true);
		}

		//подпишемся на остановку чуть позже
		Invoke("Subscribe", 0.4f);
	}

	void Subscribe()
	{
		if(Stats.CharacterMode == CharacterMode.Empty)
		{
			//подпишемся на событие смены состояния
			Train.player.trainState.onStateChange += ActionOnStation;
		}
	}

	void OnDisable()
	{
		if(Stats.CharacterMode == CharacterMode.Empty)
		{
			//отпишемся от события смены состояния
			Train.player.trainState.onStateChange -= ActionOnStation;
		}
	}

	//действия при остановке на станции
    public void ActionOnStation(TrainState.State state)
    {
		//действия при остановке на станции
        if (state == TrainState.State.onStationStay)
		{
			//за остановку на станции - повышаем настроение пассажира +30
			if (!StationStopTrain_MiniGame.Instance.isActiveMiniGame ()) {
				if (Instance != null) {
					if (Instance.MoodState == State.Activated) {
						Instance.ChangeMood (30);
					}
				}
			}
				
			//голосовой движок теперь может говорить - показываем кнопку
			VoiceManager.Instance.isStation = true;
			VoiceManager.Instance.VoiceButtonStatus();
		}
		
		//если мы выезжаем со станции, то голосовой движок должен выкл
		if(state == TrainState.State.onStationExit)
		{
			VoiceManager.Instance.isStation = false;
			VoiceManager.Instance.VoiceButtonStatus();
		}
    }

	//апдейт для плавной анимации количества процентов у пассажира
	IEnumerator LerpMood(float target)
	{
		if (!busy) {
			//занято. дабы не накладывались друг на друга
			busy = true;

			float number = MoodPercent + target;
			if (number > 100)
				number = 100;
			if (number < 0)
				number = 0;

			//конечный знач.
			float valueF = number / 100;

			//стартовый знач.
			float firstValue = MoodPercent;

			//расчет временных диапазонов
			float time = Time.unscaledTime + DurationLerp;

			//Выбираем какой будет цвет
			CurColor = GoodMood;
			if (number < 60) {
				CurColor = MiddleMood;
			}
			if (number < 40) {
				CurColor = BadMood;
			}

			while (Time.unscaledTime < time) {
				//расчет коэффициента для последующей интерполяции
				float coefInterp = (time - Time.unscaledTime) / DurationLerp;
				coefInterp = 1 - coefInterp;

				firstValue = Mathf.Lerp (MoodPercent, number, coefInterp);

				#region color
				FillMood.fillAmount = Mathf.Lerp(FillMood.fillAmount, valueF, coefInterp);

				FillMood.color = Color32.Lerp(FillMood.color, CurColor, coefInterp);
				#endregion

				uiMood.text = string.Empty + (int)firstValue + "%";

				yield return null;
			}

			MoodPercent = number;
			NumbersMood.Add (MoodPercent);

			uiMood.text = string.Empty + (int)MoodPercent + "%";

			busy = false;
		} 
		else 
		{
			yield break;
		}
	}

	public void SetMood(bool sel)
	{
		if (!busy && PlayerPrefsHelper.GetBool("MoodMode")) {
			if (sel) {
				MoodState = State.Activated;
				AdvancedPanel.enabled = true;
				BasePanel.enabled = false;

				MoodPanel.SetActive (true);

				MoodPercent = 0;
				ChangeMood (100);

				//проверка на станции для первого запуска игры
				//только если игра только началась
				DoorsWait.Instance.StartCheckFirst();

			} else {
				MoodState = State.Deactivated;
				AdvancedPanel.enabled = false;
				BasePanel.enabled = true;

				MoodPanel.SetActive (false);

				MoodPercent = 0;
			}
		}
	}

	//обрабатываем моральное настроение только после оплаты (после кнопки продолжить)
	public float SetFinalNumber()
	{
		float averageMood = 0;
		if(NumbersMood.Count > 0)
		{
			for(int i = 0; i < NumbersMood.Count; i++)
			{
				averageMood += NumbersMood[i];
			}

			averageMood = averageMood / NumbersMood.Count;
			Stats.MainPassMood = averageMood;

			NumbersMood.Clear ();

			return averageMood;
		}

		return 0;
	}

	public void ChangeMood(float target)
	{
		if (!busy) {
			StopCoroutine ("LerpMood");
			StartCoroutine ("LerpMood", target);
		}
	}
}

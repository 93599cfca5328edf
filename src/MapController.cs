using UnityEngine;
using UnityEngine.UI;

public class MapController : MonoBehaviour
{
	//Singltone
	public static MapController Instance;

	//Зуминг и перемещение с дегустом
	public TweenScale MapContainerTween;
	public float MaxScale;
	public float MinScale;
	public float Koef;
	public bool Working;

	//Блокировкаи разблокировка карт и инфо для неё
	public GameObject AccessButton;
	public GameObject LockContent;
	public Text LineName;
	public Text StationNum;
	public Text PassangersTraffic;
	public Text LenghtLine;
	public Image[] PhotosLine;
	public Text LockText;


	//UI карт
	public GameObject[] LinesUI;

	//Классы инфо по линиям
	[Header("Лист классов информаций о линиях:")]
	public LineInfoMenu[] LinesInfo;

	//Челик для выбора трека
	public int NumLine;

	//Интерактивный объект
	public GameObject VipObject;

	//Активные и неактиные линии
	public GameObject[] ActiveLines;
	public GameObject[] NonActiveLines;

	//Твины для точки на линиях
	public TweenScale[] TweenLinePoint;

	//Твины для бега карты при зумировании
	public TweenTransform TweenMap;
	public Transform[] LinesTween;

	//Экран перед анимацией 
	public GameObject PreGameAnimation;

	//Экран с информацией о линиях
	public GameObject InfoLineObject;

	//Экран ComingSoon
	public GameObject ComingSoon;

	//Панель покупки пассажирской линии
	public GameObject BuyRoutePanel;

	//Панель открытия пассажирской линии
	public GameObject AccessContainer;

	//Локальная переменная для выставления сцены при выборе трека
	public string nameScene;

	//Переменные выбора режима
	private bool auto;

	//Цены для паласгирской линии
	public int PriceMapSilver;
	public int PriceMapGold;

	public int PriceSilverToken;
	public int PriceGoldToken;

	//Ставить локально координаты карты
	public Transform fromPoint;

//Покупка пассажирской линии
	public Text CurrentStationDeparture;
	public GameObject SilverPayPassanger;
	public GameObject GoldPayPassanger;
	public LineInfoMenu CurrentLine;
	private int curStationPassenger = 0;

	void OnEnable ()
	{
		SelectLine(NumLine);
		CheckLevel();
	}

	void Start(){
		Instance=this;
		nameScene="game0";
	}

	//Переключать линии в меню линий
	public void NextMap()
	{
		NumLine++;
		SelectLine(NumLine);
	}

	public void PrevMap()
	{
		NumLine--;
		SelectLine(NumLine);
	}

	void SelectLine(int inputNum)
	{
		//Обработка неккоректых данных
		if (inputNum>=LinesInfo.Length)
		{
			inputNum=0;
		}
		if (inputNum<0)
		{
			inputNum=LinesInfo.Length-1;
		}

		NumLine=inputNum;

		//Анимирует соответствующий объект
		foreach(TweenScale T in TweenLinePoint)
		{
            T.PlayReverse();
		}

        TweenLinePoint[inputNum].ResetToBeginning();
        TweenLinePoint[inputNum].PlayForward();

		if (auto)
		{
			ChangeTransform();
		}else
		{
			auto=true;
		}
		nameScene="game"+inputNum;

		if (Stats.Level>=LinesInfo[inputNum].TargetLevel)
		{
			AccessButton.SetActive(true);
			LockContent.SetActive(false);
		}else
		{
			LockText.text=string.Empty+string.Format(Localizator.GetString("block"),LinesInfo[inputNum].TargetLevel+1);
			AccessButton.SetActive(false);
			LockContent.SetActive(true);
		}


		//Отключаем всю UI карту
		foreach(GameObject L in LinesUI)
		{
			L.SetActive(false);
		}
		//Включаем выбранную
		LinesUI[NumLine].SetActive(true);


		LoadInfo();
		CheckLevel();

		// Проверка платности карты
		if (nameScene=="game4" && Stats.Level>=LinesInfo[4].TargetLevel)
		{
			CheckPaidMap();
		}


	}
	//Загрузка информации коробки с информацией о линиях
	public void LoadInfo()
	{
		//Заполнение информации справа для текущей карты
		LineName.text=Localizator.GetString(LinesInfo[NumLine].NameLineKey);
		StationNum.text=LinesInfo[NumLine].NumStations+" "+Localizator.GetString("ss_stations");
		PassangersTraffic.text=LinesInfo[NumLine].PassangersTraffic+" "+Localizator.GetString("ss_pass");
		LenghtLine.text=string.Empty+LinesInfo[NumLine].LenghtLine+" km";
		PhotosLine[0].sprite=LinesInfo[NumLine].PhotosStation[0];
		PhotosLine[1].sprite=LinesInfo[NumLine].PhotosStation[1];

		//Вставляем инфо о станциях
		if (NumLine>4)
		{
			ComingSoon.SetActive(true);
			InfoLineObject.SetActive(false);
		}else
		{
			ComingSoon.SetActive(false);
			InfoLineObject.SetActive(true);
		}
	}

	//Зуминг карты
	public void Scale(bool plus)
	{
		if (!Working)
		{
			if (plus)
			{
				float scale=MapContainerTween.to.x;
				float from=scale;
				scale+=Koef;
				if (scale<=MaxScale)
				{
					Working=true;
					MapContainerTween.to=new Vector3(scale,scale,scale);
					MapContainerTween.from=new Vector3(from,from,from);
					MapContainerTween.ResetToBeginning();
					MapContainerTween.PlayForward();
				}
			}else
			{
				float scale=MapContainerTween.to.x;
				float from=scale;
				scale-=Koef;
				if (scale>=MinScale)
				{
					Working=true;
					MapContainerTween.to=new Vector3(scale,scale,scale);
					MapContainerTween.from=new Vector3(from,from,from);
					MapContainerTween.ResetToBeginning();
					MapContainerTween.PlayForward();
				}
			}
		}
	}
	public void Stop()
	{
		Working=false;
	}

	//Проверка уровня игрока после скрипта Inner или остлеживать в Update
	public void CheckLevel()
	{

		AccessContainer.SetActive(true);
		BuyRoutePanel.SetActive(false);

		int level=Stats.Level;
		//Разблокировка линий
		for(int i=1;i<6;i++)
		{
			if (level>=LinesInfo[i].TargetLevel)
			{
				ActiveLines[i-1].SetActive(true);
				NonActiveLines[i-1].SetActive(false);
			}
		}

	}

	//Включение анимации до заезда поезда в тоннель
	public void StartPreGameAnimation()
	{
		PreGameAnimation.SetActive(true);
	}

	//Анимация после нажатия кнопки старт
	public void StartGame()
	{
		//Запускаем игровую музыку
		if (NYMusic.Instance!=null)
		{
			NYMusic.Instance.game=true;
			NYMusic.Instance.CheckTrainBeforeStart();
		}
		
		//Сохраняем имя выбранного поезда
		Stats.SetGameTrain(TrainsManagerInterface.Instance.NameTrain);
		Stats.LevelAsset=nameScene;
		TrainSpawnManager.currentSpawner=NumLine;
		TrainSpawnManager.currentPrefab=TrainUISpawner.Instance.CurTrain;
		//Загружаем сцену турбо-фаст методом
		CustomLevelLoader.LoadLevel("loadingAsset");
	}

	//Изменение параметров перед сдвигом карты
	public void ChangeTransform()
	{
		int Num=NumLine;
		Num=NumLine-1;
		if (Num<0)
		{
			Num=LinesUI.Length-1;
		}
		if (Num>LinesUI.Length-1)
		{
			Num=0;
		}

		fromPoint.position=TweenMap.gameObject.transform.position;
		fromPoint.localScale=TweenMap.gameObject.transform.localScale;
		TweenMap.from=fromPoint.transform;


		TweenMap.to=LinesTween[NumLine];
		TweenMap.ResetToBeginning();
		TweenMap.PlayForward();
	}

	//Изменение масштаба карты для зумирования соответствующей карте
	public void UpdateScaleInfo()
	{
		MapContainerTween.from=TweenMap.gameObject.transform.localScale;
		MapContainerTween.to=TweenMap.gameObject.transform.localScale;
	}

	//Для ивентов в аналитиках с апдейтом версии
	public void ManualSelect(int inputNum)
	{
		NumLine=inputNum;
		SelectLine(NumLine);
	}

	//Проверяем платность линии с пассажирами
	void CheckPaidMap()
	{
		if (PlayerPrefsHelper.HasKey("PaidMap_game4"))
		{
			AccessContainer.SetActive(true);
			BuyRoutePanel.SetActive(false);
		}else
		{
			AccessContainer.SetActive(false);
			BuyRoutePanel.SetActive(true);
		}
	}

	//Покупка турникета за монеты
	public void BuyGold()
	{
		if (Stats.Gold>=PriceMapGold)
		{
			Stats.Gold-=PriceMapGold;
            ShopSubway.Instance.AnimationCoins();
			PlayerPrefsHelper.SetBool("PaidMap_game4",true);
			AccessContainer.SetActive(true);
			BuyRoutePanel.SetActive(false);
		}else
		{
			SoundPlayer.Instance.Play("ticket_negative",1f);
		}
	}
	//Покупка турникета за жетоны
	public void BuySilver()
	{
		if (Stats.Silver>=PriceMapSilver)
		{
			Stats.Silver-=PriceMapSilver;
            ShopSubway.Instance.AnimationCoins();
            PlayerPrefsHelper.SetBool("PaidMap_game4", true);
			AccessContainer.SetActive(true);
			BuyRoutePanel.SetActive(false);
			SoundPlayer.Instance.Play("cashier",1f);
		}else
		{
			SoundPlayer.Instance.Play("ticket_negative",1f);
		}
	}

	//Выбор станции
	public void SelectStationPassenger(bool next)
	{
		if (next)
		{
			if (curStationPassenger<CurrentLine.NameStations.Length-1)
			{
				curStationPassenger++;
			}else
			{
				curStationPassenger=0;
			}
			CurrentStationDeparture.text=string.Empty+Localizator.GetString(CurrentLine.NameStations[curStationPassenger]);
		}else
		{
			if (curStationPassenger>0)
			{
				curStationPassenger--;
			}else
			{
				curStationPassenger=CurrentLine.NameStations.Length-1;
			}
			CurrentStationDeparture.text=string.Empty+Localizator.GetString(CurrentLine.NameStations[curStationPassenger]);

		}
		//Сохранение текущей станции
		PlayerPrefsHelper.SetInt("SpawnStationPass",curStationPassenger);
	}

	//Если купили InAPP
	public void SetInAppLineStations()
	{
		CurrentStationDeparture.text=string.Empty+Localizator.GetString(CurrentLine.NameStations[0]);
		PlayerPrefsHelper.SetInt("SpawnStationPass",0);
		curStationPassenger=0;
	}

	//Выдача настроек линии
	public void SetLineStations()
	{
		CurrentLine=LinesInfo[NumLine];
		CurrentStationDeparture.text=string.Empty+Localizator.GetString(CurrentLine.NameStations[0]);
		PlayerPrefsHelper.SetInt("SpawnStationPass",0);
		curStationPassenger=0;
	}	

	//Выбор режима игры мачинист, контролер
	public void SetMode(bool Machinist)
	{
		int id;
		if (Machinist)
		{
			id=0;
		}else
		{
			id=1;
		}
		Stats.CharacterMode=id;
	}

	//Запуск анимации если денег нет на тикет
	public void TryPaidSilverPassanger()
	{
		if (Stats.Silver>=PriceSilverToken)
		{
			Stats.Silver-=PriceSilverToken;
            ShopSubway.Instance.AnimationCoins();
            SoundPlayer.Instance.Play("turnstile2",1f);
			StartPreGameAnimation();
			SetMode(false);
			AnalyticsGame.StartPassangerLevel("silver");
		}else
		{
			SoundPlayer.Instance.Play("ticket_negative",1f);
			SilverPayPassanger.GetComponent<UITweener>().ResetToBeginning();
			SilverPayPassanger.GetComponent<UITweener>().PlayForward();
		}
	}
	public void TryPaidGoldPassanger()
	{
		if (Stats.Gold>=PriceGoldToken)
		{
			Stats.Gold-=PriceGoldToken;
            ShopSubway.Instance.AnimationCoins();
            SoundPlayer.Instance.Play("turnstile2",1f);
			StartPreGameAnimation();
			SetMode(false);
			AnalyticsGame.StartPassangerLevel("gold");
		}else
		{
			SoundPlayer.Instance.Play("ticket_negative",1f);
			GoldPayPassanger.GetComponent<UITweener>().ResetToBeginning();
			GoldPayPassanger.GetComponent<UITweener>().PlayForward();
			ShopSubway.Instance.OpenShop();
		}
	}
}

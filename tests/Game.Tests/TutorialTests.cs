using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : EngineTest
{
	class Scene
	{
		public TutorialController tutorial;
		public MainTrain train;
		public Button tumbler, toMenu;
		public GameObject cutScene;
		public StationStopTrain_MiniGame miniGame;
		public TutorialGame tutorialGame;
		public Transform stopPoint, startPoint;
		public T Step<T>(int i) where T : baseTutorial { return (T)tutorial.states[i]; }
	}

	static GameObject Obj(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	static Button Btn(string name, bool active = true) { return Obj(name, active).AddComponent<Button>(); }

	static T State<T>(Scene s, System.Action<T> wire) where T : baseTutorial
	{
		var state = Obj(typeof(T).Name, false).AddComponent<T>();
		wire(state);
		state.gameObject.SetActive(true);
		s.tutorial.states.Add(state);
		return state;
	}

	static Scene Build(int firstState = 0)
	{
		Host.SetScenes("menu", "tutorial");
		Stats.needTutor = true;
		var s = new Scene();
		new GameObject("SoundPlayer").AddComponent<SoundPlayer>();
		new GameObject("NGameMenu").AddComponent<NGameMenu>();
		var trainGo = Obj("Player", false);
		trainGo.AddComponent<TrainEngine>().enabled = false;
		trainGo.AddComponent<RouteFollower>();
		s.train = trainGo.AddComponent<MainTrain>();
		s.train.isPlayer = true;
		s.train.PointFront = Obj("Front").transform;
		s.train.PointFront.SetParent(trainGo.transform);
		trainGo.SetActive(true);

		var hud = Obj("HUD", false);
		var hudButtons = hud.AddComponent<EndGameNextButton>();
		hudButtons.GameCanvas = Obj("GameCanvas");
		hudButtons.SkipBtn = Obj("Skip");
		var tumbler = hud.AddComponent<Tumbler>();
		hud.SetActive(true);
		s.tumbler = Btn("TumblerButton");
		s.tumbler.onClick.AddListener(tumbler.Click);

		s.cutScene = Obj("CutScene", false);
		var cut = s.cutScene.AddComponent<StartCutScene>();
		cut.StartCamera = Obj("StartCamera");
		cut.MainCam = Obj("MainCam", false);
		cut.CamsCut = new[] { Obj("Cut0", false), Obj("Cut1", false) };
		cut.Lenses = Obj("Lenses");
		cut.tP = new UITweener[4];
		cut.shakeCam = Obj("Shake").AddComponent<TweenPosition>();
		s.cutScene.SetActive(true);

		s.miniGame = Obj("MiniGame", false).AddComponent<StationStopTrain_MiniGame>();
		s.miniGame.panel = Obj("MiniGamePanel", false);
		s.miniGame.progress = Obj("MiniGameProgress").AddComponent<Slider>();
		s.miniGame.gameObject.SetActive(true);
		s.startPoint = Obj("StationStart").transform;
		s.startPoint.position = new Vector3(0, 0, -50);
		s.stopPoint = Obj("StationStop").transform;
		Obj("Machinist").AddComponent<IKTutorialMachinist>();

		var controller = Obj("Tutorial", false);
		s.tutorial = controller.AddComponent<TutorialController>();
		s.tutorial.curentState = firstState;
		State<Tutorial1_Start>(s, t => { t.TutorUI = Obj("T1UI", false); t.TutorModels = Obj("T1Models", false); t.nextButton = Btn("T1Next"); t.machinists = new[] { Obj("Machinist1", false) }; });
		State<Tutorial2_CutScene>(s, t => t.TutorUI = Obj("T2UI", false));
		State<Tutorial3_Light>(s, t => { t.lightCabine = Btn("LightCabine"); t.lightExterior = Btn("LightExterior"); t.clickLight1 = Obj("Hint1", false); t.clickLight2 = Obj("Hint2", false); });
		State<Tutorial4_RightPanel>(s, t => { t.informator = Btn("Informator"); t.gudok = Btn("Horn"); t.clickInformator = Obj("HintInf", false); t.clickGudok = Obj("HintHorn", false); });
		State<Tutorial5_HandleSlider>(s, t => { t.slider = Obj("Handle").AddComponent<Slider>(); t.enabled = new[] { Obj("HintHandle", false) }; });
		State<Tutorial6_RouteLine>(s, t => { t.RouteLine = Obj("RouteLine", false); t.tutorUI = Obj("T6UI", false); t.nextButton = Btn("T6Next"); });
		State<Tutorial7_SwitchCamera>(s, t => { t.tutorUI = Obj("T7UI", false); t.cameraButton = Btn("Camera", false); t.cameraLightUI = Obj("CameraLight", false); });
		State<Tutorial8_Semaphores>(s, t => { t.SemaphoresUI = Obj("Semaphores", false); t.tutorUI = Obj("T8UI", false); t.nextButton = Btn("T8Next"); });
		State<Tutorial9_Station>(s, t => { t.tutorUI_1 = Btn("T9UI1", false).gameObject; t.tutorUI_2 = Btn("T9UI2", false).gameObject; t.autopilotBtn = Btn("Autopilot", false); t.handleSlider = Obj("HandleSlider"); t.breakButton = Obj("Brake"); t.doorsImg = new[] { Obj("Doors").AddComponent<Image>() }; });
		State<Tutorial10_Examen>(s, t =>
		{
			t.tutorUI = Btn("ExamUI", false).gameObject; t.winUI = Btn("Win", false).gameObject; t.looseUI = Btn("Loose", false).gameObject;
			t.EndGameObject = Obj("End", false);
			t.restartBlackScreen = Obj("Black").AddComponent<Image>();
			t.restartBlackScreen.gameObject.AddComponent<TweenAlphaCanvas>();
		});
		s.tutorialGame = Obj("TutorialGame", false).AddComponent<TutorialGame>();
		s.tutorialGame.BlockContent = new[] { Obj("Block") };
		s.tutorialGame.TutorialContent = new[] { Obj("TutorialContent", false) };
		s.tutorialGame.gameObject.SetActive(true);
		s.toMenu = Btn("ToMenu");
		s.toMenu.transform.SetParent(s.Step<Tutorial10_Examen>(9).EndGameObject.transform);
		s.toMenu.onClick.AddListener(s.tutorialGame.GoToMenu);
		controller.SetActive(true);
		Host.Step(3);
		return s;
	}

	static void ArriveAtStation(Scene s, float speed)
	{
		s.train.trainController.speed = speed;
		s.miniGame.SetTransform(s.startPoint, s.stopPoint, s.train);
		EventAgregator.Invoke("EnterStation");
		Host.Step();
	}

	static void StopAt(Scene s, Vector3 where)
	{
		s.train.transform.position = where;
		s.train.trainController.speed = 0;
		Host.Step(2);
	}

	[Fact]
	public void TheTenStepsRunInOrderEachWaitingForThePlayerAndTheEndReturnsToTheMenu()
	{
		int ads = 0;
		System.Action counted = () => ads++;
		AMEvents.Ad.Interstitial.Impression += counted;
		try
		{
			var s = Build();
			Assert.True(s.Step<Tutorial1_Start>(0).TutorUI.activeSelf);
			Assert.False(s.cutScene.activeSelf);
			s.Step<Tutorial1_Start>(0).nextButton.onClick.Invoke();
			Assert.Equal(1, s.tutorial.curentState);
			Assert.True(s.cutScene.activeSelf);

			for (int i = 0; i < 4; i++) s.tumbler.onClick.Invoke();
			Assert.Equal(2, s.tutorial.curentState);
			Assert.True(s.train.canMove);

			var light = s.Step<Tutorial3_Light>(2);
			Assert.False(light.lightCabine.gameObject.activeSelf);
			Host.RunSeconds(9);
			light.lightCabine.onClick.Invoke();
			Assert.Equal(2, s.tutorial.curentState);
			light.lightExterior.onClick.Invoke();
			Assert.Equal(3, s.tutorial.curentState);

			Host.RunSeconds(0.5f);
			s.Step<Tutorial4_RightPanel>(3).informator.onClick.Invoke();
			s.Step<Tutorial4_RightPanel>(3).gudok.onClick.Invoke();
			Assert.Equal(4, s.tutorial.curentState);

			s.Step<Tutorial5_HandleSlider>(4).slider.value = 0.5f;
			Assert.Equal(5, s.tutorial.curentState);

			var route = s.Step<Tutorial6_RouteLine>(5);
			Host.RunSeconds(10);
			Assert.False(s.Step<Tutorial5_HandleSlider>(4).enabled[0].activeSelf);
			Assert.True(route.tutorUI.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			route.nextButton.onClick.Invoke();
			Assert.Equal(5, s.tutorial.curentState);
			Host.RunSeconds(1);
			route.nextButton.onClick.Invoke();
			Assert.Equal(6, s.tutorial.curentState);
			Assert.Equal(1f, Time.timeScale);

			var cameras = s.Step<Tutorial7_SwitchCamera>(6);
			Host.RunSeconds(5);
			for (int i = 0; i < 6; i++) cameras.cameraButton.onClick.Invoke();
			Assert.Equal(6, s.tutorial.curentState);
			cameras.cameraButton.onClick.Invoke();
			Assert.Equal(7, s.tutorial.curentState);

			Host.RunSeconds(3);
			s.Step<Tutorial8_Semaphores>(7).nextButton.onClick.Invoke();
			Assert.Equal(8, s.tutorial.curentState);

			var station = s.Step<Tutorial9_Station>(8);
			EventAgregator.Invoke("EnterStation");
			Assert.True(station.tutorUI_1.activeSelf);
			station.tutorUI_1.GetComponent<Button>().onClick.Invoke();
			Assert.Equal(ControlManager.ControlsType.Autopilot, s.train.controlManager.GetControlsType());
			EventAgregator.Invoke("OpenDoors");
			Assert.False(Stats.needTutor);
			Assert.True(s.tutorialGame.TutorialContent[0].activeSelf);
			EventAgregator.Invoke("CloseDoors");
			Assert.Equal(ControlManager.ControlsType.StandartSlider, s.train.controlManager.GetControlsType());
			station.tutorUI_2.GetComponent<Button>().onClick.Invoke();
			Assert.Equal(9, s.tutorial.curentState);

			var exam = s.Step<Tutorial10_Examen>(9);
			ArriveAtStation(s, 5);
			Assert.True(exam.tutorUI.activeSelf);
			exam.tutorUI.GetComponent<Button>().onClick.Invoke();
			StopAt(s, s.stopPoint.position);
			Assert.True(exam.winUI.activeSelf);
			exam.winUI.GetComponent<Button>().onClick.Invoke();
			Assert.Equal(10, s.tutorial.curentState);
			Assert.True(exam.EndGameObject.activeSelf);

			s.toMenu.onClick.Invoke();
			Assert.True(Host.StepUntil(() => SceneManager.GetActiveScene().name == "menu", 10));
			Assert.Equal(1, ads);
		}
		finally { AMEvents.Ad.Interstitial.Impression -= counted; }
	}

	[Fact]
	public void AFailedExamStopRestartsTheExamUntilAGoodStop()
	{
		Build(9);
		SceneManager.LoadScene("menu");
		Host.Step();
		var s = Build(9);
		var exam = s.Step<Tutorial10_Examen>(9);

		ArriveAtStation(s, 5);
		exam.tutorUI.GetComponent<Button>().onClick.Invoke();
		StopAt(s, s.stopPoint.position + new Vector3(0, 0, -20));
		Assert.True(exam.looseUI.activeSelf);
		Assert.False(exam.winUI.activeSelf);
		exam.looseUI.GetComponent<Button>().onClick.Invoke();
		Assert.False(exam.looseUI.activeSelf);
		Host.RunSeconds(1);

		ArriveAtStation(s, 5);
		Assert.True(exam.tutorUI.activeSelf);
		exam.tutorUI.GetComponent<Button>().onClick.Invoke();
		StopAt(s, s.stopPoint.position + new Vector3(0, 0, -2));
		Assert.True(exam.winUI.activeSelf);
		exam.winUI.GetComponent<Button>().onClick.Invoke();
		Assert.True(exam.EndGameObject.activeSelf);
		Assert.Equal(10, s.tutorial.curentState);
	}
}

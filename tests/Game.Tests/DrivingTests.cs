using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : EngineTest
{
	class Scene
	{
		public GameController game;
		public EndGameNextButton hud;
		public Button tumbler, skip, autopilot, pause, resume, finish, giveUp, toMenu;
		public GameObject pausePanel;
		public UISpeedLeveler lever;
		public UISpeedometer speedometer;
		public UITickets tickets;
		public WarningWindow warning;
		public FailContainer fails;
		public BrakeTrain brake;
		public SemaphoreController semaphores;
		public SemItem[] signals;
		public Route route;
		public UICoinCounter results;
		public StarsLevel stars;
		public MainTrain player => Train.player;
	}

	static GameObject Go(string name, Transform parent = null, float z = 0)
	{
		var go = new GameObject(name);
		if (parent) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(0, 0, z);
		return go;
	}

	// a scene object as the inspector holds it: every empty engine/UI reference gets a child object, then it wakes
	static T Add<T>(string name, Transform parent = null, Action<T> setup = null) where T : Component
	{
		var go = Go(name, parent);
		go.SetActive(false);
		var c = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (typeof(T).Assembly == typeof(GameObject).Assembly) break;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(t) || typeof(Transform).IsAssignableFrom(t) || t.Assembly != typeof(GameObject).Assembly)) continue;
			Func<int, object> make = i =>
			{
				var child = Go(f.Name + i, go.transform);
				if (t == typeof(GameObject)) { child.SetActive(false); return child; }
				return child.AddComponent(t.IsAbstract ? typeof(TweenScale) : t);
			};
			if (!f.FieldType.IsArray && f.GetValue(c) as UnityEngine.Object == null) f.SetValue(c, make(0));
			else if (f.FieldType.IsArray && (f.GetValue(c) as Array)?.Length is null or 0)
			{
				var a = Array.CreateInstance(t, 4);
				for (int i = 0; i < 4; i++) a.SetValue(make(i), i);
				f.SetValue(c, a);
			}
		}
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	public override void Dispose()
	{
		TrainSpawnManager.currentSpawner = -1;
		base.Dispose();
	}

	static MainTrain HeadPrefab(bool player, bool mood = false)
	{
		var go = Go("Head");
		var head = go.AddComponent<MainTrain>();
		head.isPlayer = player;
		head.NameTrain = Stats.GetGameTrain();
		head.PointFront = Go("PointFront", go.transform, 10).transform;
		head.vagonLink = Go("vagonLink", go.transform, -20).transform;
		head.backLink = Go("backLink", go.transform, -10).transform;
		go.AddComponent<Rigidbody>();
		go.AddComponent<TrainEngine>().maxSpeed = 80;
		go.AddComponent<RouteFollower>();
		if (mood) go.AddComponent<TrainPassangerMood>();
		return head;
	}

	static VagonTrain CarPrefab()
	{
		var go = Go("Car");
		var car = go.AddComponent<VagonTrain>();
		car.vagonLink = Go("vagonLink", go.transform, -20).transform;
		car.backLink = Go("backLink", go.transform, -10).transform;
		go.AddComponent<Rigidbody>();
		go.AddComponent<VagonEngine>();
		return car;
	}

	// a driving scene: the chosen train on a straight route (a point every 20 m, signals at points 5, 10, 15, 20), the HUD and the end screens
	static Scene Build(int botSpawners = 0, bool mood = false)
	{
		string name = Stats.GetGameTrain();
		Host.RegisterResource("GamePrefabs/PlayerTrains/" + name, HeadPrefab(true, mood).gameObject);
		Host.RegisterResource("GamePrefabs/BotsTrains/" + name, HeadPrefab(false).gameObject);
		Host.RegisterResource("GamePrefabs/PlayerVagons/Vagon_" + name, CarPrefab().gameObject);
		var view = Go("SwitchSliderView").AddComponent<SwitchSliderView>();
		view.tween = view.gameObject.AddComponent<TweenPosition>();
		view.CurrentSpeed = view.gameObject.AddComponent<Text>();
		Host.RegisterResource("InterfacePrefabs/SwitchSliderView", view.gameObject);
		var s = new Scene();
		var game = Go("Game");
		game.AddComponent<SoundPlayer>();
		var menu = game.AddComponent<NGameMenu>();
		game.AddComponent<TimeGame>();
		s.game = Add<GameController>("GameController", null, g => { g.vagonCount = 2; g.maxTickets = 3; });
		Add<TrainSpeedControlManager>("SpeedControl", null, m => { m.overSpeedFirstTimeDelay = 2; m.overSpeedDelay = 3; });
		Add<CameraButton>("CameraButton");
		s.semaphores = Add<SemaphoreController>("Semaphores");
		s.results = Add<UICoinCounter>("Results", null, r =>
		{
			var reward = Go("RewardVideo", r.RewardContainer.transform);
			reward.AddComponent<RectTransform>();
			reward.AddComponent<Button>();
			r.rewardTickets = reward.AddComponent<RewardGameplay>();
		});
		s.finish = Add<Button>("Finish", s.results.EndChooseWindow.transform);
		s.finish.onClick.AddListener(() => s.results.EndGame(true));
		s.giveUp = Add<Button>("GiveUp", s.results.RewardContainer.transform);
		s.giveUp.onClick.AddListener(() => s.results.EndGame(false));
		s.toMenu = Add<Button>("ToMenu", s.results.WinWindow.transform);
		s.toMenu.onClick.AddListener(s.game.GoToDepo);
		Go("EndParams", s.results.WinWindow.transform).AddComponent<EndParams>();
		s.stars = Add<StarsLevel>("Stars");
		s.fails = Add<FailContainer>("Fails", null, f => f.items = new[]
		{
			Add<LocFailItem>("OverSpeed", s.results.WinWindow.transform, i => { i.gameObject.AddComponent<Text>(); i.StateItem = LocFailItem.State.OverSpeed; i.TextForLoc = "SpeedTick"; }),
			Add<LocFailItem>("MissStation", s.results.WinWindow.transform, i => { i.gameObject.AddComponent<Text>(); i.StateItem = LocFailItem.State.MissStation; i.TextForLoc = "StationMiss"; }),
		});

		if (mood) Add<MoodManager>("Mood");
		var canvas = Go("GameCanvas");
		s.speedometer = Add<UISpeedometer>("Speedometer", canvas.transform);
		s.tickets = Add<UITickets>("Tickets", canvas.transform);
		s.warning = Add<WarningWindow>("Warning", canvas.transform, w => w.IcnWarnings = new Sprite[6]);
		s.lever = Add<UISpeedLeveler>("Lever", canvas.transform, l => l.StandartSliderRoot = l.slider.gameObject);
		s.lever.slider.onValueChanged.AddListener(v => s.lever.OnChange());
		s.brake = Add<BrakeTrain>("Brake", canvas.transform);
		s.autopilot = Add<Button>("Autopilot", canvas.transform, b => { b.gameObject.AddComponent<Image>(); b.gameObject.AddComponent<AutopilotBtn>(); });
		s.autopilot.onClick.AddListener(s.autopilot.GetComponent<AutopilotBtn>().Click);
		s.pause = Add<Button>("Pause", canvas.transform);
		s.pausePanel = Go("PausePanel");
		s.pausePanel.SetActive(false);
		Add<NGameMenuStateShower>("PauseShower", null, p => { p.showOnlyOn = NGameMenu.NGameMenuState.Pause; p.objects = s.pausePanel; });
		s.resume = Add<Button>("Resume", s.pausePanel.transform);
		s.hud = Add<EndGameNextButton>("Hud", null, h =>
		{
			h.GameCanvas = canvas;
			h.audioEngine.clip = AudioClip.Create("engine", 44100, 1, 44100, false);
			h.audioEngine.loop = true;
			h.audioEngine.playOnAwake = false;
			h.gameObject.AddComponent<Tumbler>();
		});
		s.skip = Add<Button>("Skip", s.hud.transform);
		s.hud.SkipBtn = s.skip.gameObject;
		s.pause.onClick.AddListener(menu.OnPauseButton_Click);
		s.pause.onClick.AddListener(s.hud.OnPause);
		s.resume.onClick.AddListener(menu.OnPlayBackButton_Click);
		s.resume.onClick.AddListener(s.hud.OnResume);
		var cut = Add<StartCutScene>("CutScene");
		s.tumbler = Add<Button>("TumblerButton", s.hud.transform);
		s.tumbler.onClick.AddListener(s.hud.GetComponent<Tumbler>().Click);
		s.skip.onClick.AddListener(cut.Cancel);

		s.route = Go("Route").AddComponent<Route>();
		s.route.points = new List<itemRoute>();
		for (int i = 0; i < 80; i++)
		{
			var point = Go("p" + i, s.route.transform, 20 + i * 20).AddComponent<itemRoute>();
			point.components = new List<IRouteActivate>();
			s.route.points.Add(point);
		}
		s.signals = new SemItem[4];
		for (int i = 0; i < 4; i++)
		{
			var point = s.route.points[5 + i * 5];
			s.signals[i] = Add<SemItem>("Signal" + i, point.transform, sem => { sem.WarningSpeed = i % 2 == 0 ? 60 : 40; if (i > 0) { sem.previosNode = s.signals[i - 1]; s.signals[i - 1].nextNode = sem; } });
			var action = point.gameObject.AddComponent<SemaphorPoint>();
			action.semItem = s.signals[i];
			point.components.Add(action);
		}
		var bots = Enumerable.Range(0, botSpawners).Select(i => Add<TrainSpawner>("BotSpawner" + i, null, b => { b.transform.position = new Vector3(0, 0, 1000 + i * 200); b.route = s.route; b.startPoint = s.route.points[50 + i * 10]; b.spawnBots = true; })).ToList();
		Add<TrainSpawnManager>("Spawn", null, m =>
		{
			m.spawner = Add<TrainSpawner>("PlayerSpawner", null, p => { p.route = s.route; p.startPoint = s.route.points[0]; });
			m.botsSpawners = bots;
		});
		Host.Step(3);
		return s;
	}

	static Scene Started(bool mood = false)
	{
		var s = Build(mood: mood);
		for (int i = 0; i < 4; i++) { s.tumbler.onClick.Invoke(); Host.Step(5); }
		Host.RunSeconds(1.5f);
		return s;
	}

	static IEnumerable<MainTrain> Bots() => UnityEngine.Object.FindObjectsOfType<MainTrain>().Where(t => !t.isPlayer);

	[Fact]
	public void TheChosenTrainSpawnsWithItsCarsOnItsRouteAndTheBotsDrive()
	{
		Stats.SetGameTrain("81-740");
		Stats.SetTraffic(3);
		var s = Build(botSpawners: 1);

		var player = s.player;
		Assert.Equal("81-740", player.NameTrain);
		Assert.Equal(2, player.vagons.Length);
		Assert.All(player.vagons, car => Assert.Same(player.trainController, car.trainController));
		Assert.True(player.vagons[1].GetComponent<RouteFollower>().backFollover);
		Assert.Same(s.route.points[0], player.routeFollower.currentPoint);
		Assert.False(player.canMove);
		var bot = Assert.Single(Bots());
		Assert.True(bot.canMove);
		Assert.Equal(ControlManager.ControlsType.Autopilot, bot.controlManager.GetControlsType());
		float z = bot.transform.position.z;
		Host.RunSeconds(3);
		Assert.True(bot.transform.position.z > z + 1);
		Assert.Equal(new Vector3(0, 0, -20), player.vagons[0].transform.position);
	}

	[Fact]
	public void TheTrafficSettingDecidesHowManyBotSpawnersKeepTheirBot()
	{
		Stats.SetTraffic(1);
		Build(botSpawners: 3);
		Assert.Single(Bots());

		Host.Reset(DataFolder);
		Stats.SetTraffic(0);
		Build(botSpawners: 3);
		Assert.Empty(Bots());
	}

	[Fact]
	public void TheStartSwitchStartsTheEngineSoundAndTheGame()
	{
		var s = Build();
		Assert.False(s.hud.GameCanvas.activeSelf);

		s.tumbler.onClick.Invoke();
		Host.Step(5);
		Assert.True(s.hud.audioEngine.isPlaying);
		Assert.False(s.player.canMove);

		for (int i = 0; i < 3; i++) { s.tumbler.onClick.Invoke(); Host.Step(5); }
		Assert.True(s.player.canMove);
		Assert.True(s.hud.GameCanvas.activeSelf);
		Assert.False(s.skip.gameObject.activeSelf);
	}

	[Fact]
	public void SkippingTheIntroStartsTheGameAtOnce()
	{
		var s = Build();

		s.skip.onClick.Invoke();
		Host.Step(2);

		Assert.True(s.player.canMove);
		Assert.True(s.hud.GameCanvas.activeSelf);
		Assert.True(s.hud.audioEngine.isPlaying);
		Assert.False(s.skip.gameObject.activeSelf);
		Assert.Null(UnityEngine.Object.FindObjectOfType<StartCutScene>());
	}

	[Fact]
	public void TheSpeedControlDrivesTheTrainPointByPointAndTheSpeedometerShowsTheChosenUnits()
	{
		Stats.SetMetric(false);
		var s = Started();
		var player = s.player;
		int passed = 0;
		s.route.points[1].Actions.AddListener(() => passed++);

		s.lever.slider.value = 1;
		Host.RunSeconds(10);

		float speed = player.trainController.speed;
		Assert.True(speed > 5);
		Assert.Equal(1, passed);
		Assert.True(player.routeFollower.cur >= 2);
		Assert.Same(s.route.points[player.routeFollower.cur], player.routeFollower.currentPoint);
		Assert.InRange(player.transform.position.z - player.vagons[0].transform.position.z, 19f, 21f);
		Assert.InRange(int.Parse(s.speedometer.Speed.text), speed * 3.6f / 1.65f - 1, speed * 3.6f / 1.65f + 1);
		Assert.Equal("mph", s.speedometer.speedMark.text);
		EventAgregator.Invoke("KphActive");
		Assert.Equal(Localizator.GetString("KPHLoc"), s.speedometer.speedMark.text);

		s.lever.slider.value = 0;
		Assert.True(Host.StepUntil(() => player.trainController.speed == 0, 1000));
		float z = player.transform.position.z;
		Host.RunSeconds(1);
		Assert.Equal(z, player.transform.position.z);
		Assert.Equal("0", s.speedometer.Speed.text);

		s.lever.slider.value = 0.3f;
		Host.RunSeconds(2);
		Assert.True(player.transform.position.z > z);
	}

	[Fact]
	public void TheSteppedSliderSnapsToQuartersAndTheNotchLeverDrivesInsteadOfTheSlider()
	{
		var s = Started();
		var controls = s.player.controlManager;

		controls.SetControlsType(ControlManager.ControlsType.FixedSlider);
		s.lever.slider.value = 0.6f;
		Host.Step();
		Assert.Equal(0.5f, s.lever.slider.value);

		controls.SetControlsType(ControlManager.ControlsType.SwitchSlider);
		var lever = s.hud.GameCanvas.GetComponentInChildren<SwitchSliderView>();
		Assert.False(s.lever.StandartSliderRoot.activeSelf);
		float speed = s.player.trainController.speed;
		lever.NextSpeed();
		lever.NextSpeed();
		Host.RunSeconds(3);
		Assert.Equal("X2", lever.CurrentSpeed.text);
		Assert.True(s.player.trainController.speed > speed + 0.5f);
	}

	[Fact]
	public void PassingTheLimitTooFastGivesATicketAndAWarning()
	{
		var s = Started();
		var player = s.player;

		s.lever.slider.value = 1;
		Assert.True(Host.StepUntil(() => s.game.tickets == 1, 5000));

		Assert.True(player.trainController.speed > player.trainSpeedLimits.GetCurrentLimit());
		Assert.Equal(1, s.fails.OverSpeed);
		Assert.Equal("1/3", s.tickets.Tickets.text);
		Assert.True(s.warning.WarningWindows[0].activeSelf);
		Assert.Equal("Speed limit exceeded!", s.warning.Descriptions[0].text);
		Assert.Equal(s.speedometer.overSpeedColor, s.speedometer.Speed.color);
		Assert.Equal(1, Stats.Tickets);
	}

	[Fact]
	public void TheLastAllowedTicketPausesTheTripAndGivingUpLosesIt()
	{
		var s = Started();
		s.game.tickets = 2;

		TrainSpeedControlManager.Instance.TicketForOutStation(s.player);

		Assert.Equal(1, s.fails.MissStation);
		Assert.Equal("3/3", s.tickets.Tickets.text);
		Assert.Equal(NGameMenu.NGameMenuState.Pause, NGameMenu.Instance.State);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.results.RewardContainer.activeSelf);
		Assert.False(s.hud.GameCanvas.activeSelf);

		s.giveUp.onClick.Invoke();
		Host.Step();

		Assert.Equal(NGameMenu.NGameMenuState.Loss, NGameMenu.Instance.State);
		Assert.True(s.results.LossWindow.activeSelf);
		Assert.False(s.results.WinWindow.activeSelf);
		Assert.Equal("0", s.results.Silver.text);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.player.canMove);
	}

	[Fact]
	public void AHardBrakeWithPassengersIsFinedButTheEmergencyBrakeIsNot()
	{
		var s = Started(mood: true);
		TrainSpeedControlManager.Instance.overSpeedFirstTimeDelay = 1000;
		MoodManager.Instance.MoodState = MoodManager.State.Activated;

		s.lever.slider.value = 1;
		Assert.True(Host.StepUntil(() => s.player.trainController.speed > 15, 5000));
		s.brake.PlayClip();
		Assert.True(Host.StepUntil(() => s.player.trainController.speed == 0, 1000));
		s.brake.Release();
		Host.RunSeconds(2);
		Assert.Equal(0, s.game.tickets);

		s.lever.slider.value = 1;
		Assert.True(Host.StepUntil(() => s.player.trainController.speed > 18, 5000));
		s.lever.slider.value = 0;
		Host.RunSeconds(3);

		Assert.Equal(1, s.fails.HardBreak);
		Assert.Equal(1, s.game.tickets);
		Assert.Equal("1/3", s.tickets.Tickets.text);
	}

	[Fact]
	public void TheEmergencyBrakeStopsTheTrainFromSpeedOnly()
	{
		var s = Started();
		var player = s.player;
		s.lever.slider.value = 1;
		Assert.True(Host.StepUntil(() => player.trainController.speed > 5, 5000));
		s.brake.PlayClip();
		Host.Step();
		Assert.Equal(1f, s.lever.slider.value);

		Assert.True(Host.StepUntil(() => player.trainController.speed > 12, 5000));
		s.brake.PlayClip();
		Host.Step();
		Assert.Equal(0f, s.lever.slider.value);
		Assert.True(s.brake.StopBtn.activeSelf);
		Host.RunSeconds(3);
		Assert.True(player.trainController.speed < 1);

		s.brake.Release();
		s.lever.slider.value = 0.5f;
		Host.RunSeconds(5);
		Assert.True(player.trainController.speed > 2);
	}

	[Fact]
	public void ASignalStaysRedWhileTheTrainIsInItsBlockAndItsZoneLimitApplies()
	{
		var s = Started();
		TrainSpeedControlManager.Instance.overSpeedFirstTimeDelay = 1000;
		var signal = s.signals[0];
		Assert.True(signal.Green.activeSelf);

		s.lever.slider.value = 1;
		Assert.True(Host.StepUntil(() => signal.stateSem == SemItem.State.Red, 5000));
		Host.Step();
		Assert.True(signal.Red.activeSelf);
		Assert.False(signal.Green.activeSelf);
		Assert.Same(signal, s.player.trainSpeedLimits.currZone);
		Assert.Equal(60 / 3.6f, s.player.trainSpeedLimits.GetCurrentLimit(), 3);
		Assert.Equal("60", s.speedometer.labelWarning.text);
		Assert.Same(s.signals[1], s.semaphores.curTarget);
		Assert.Equal("40", s.semaphores.SpeedNextSem.text);

		Assert.True(Host.StepUntil(() => signal.stateSem != SemItem.State.Red, 5000));
		Assert.Equal(SemItem.State.Orange, signal.stateSem);
		Assert.True(signal.Orange.activeSelf);
		Assert.Equal(SemItem.State.Red, s.signals[1].stateSem);
		Assert.True(Host.StepUntil(() => signal.stateSem != SemItem.State.Orange, 5000));
		Assert.Equal(SemItem.State.Green, signal.stateSem);
		Assert.True(signal.Green.activeSelf);
		Assert.True(Host.StepUntil(() => s.signals[2].stateSem == SemItem.State.Orange, 5000));
		Assert.True(signal.Green.activeSelf);
	}

	[Fact]
	public void ARedSignalAheadCutsTheLimitToZeroUntilItClears()
	{
		var s = Started();
		s.signals[1].ChangeState(SemItem.State.Red);
		s.autopilot.onClick.Invoke();

		Assert.True(Host.StepUntil(() => s.semaphores.curDist is > 10 and < 25, 5000));
		Host.Step();
		Assert.Equal(0f, s.player.trainSpeedLimits.GetCurrentLimit());
		Assert.Equal("0", s.semaphores.SpeedNextSem.text);
		Assert.True(s.semaphores.redSemImage.activeSelf);

		s.signals[1].ChangeState(SemItem.State.Green);
		Host.Step();
		Assert.Equal(60 / 3.6f, s.player.trainSpeedLimits.GetCurrentLimit(), 3);
		Assert.Equal("40", s.semaphores.SpeedNextSem.text);
	}

	[Fact]
	public void SettingUpARoutesSignalsGivesEachTheZoneUpToTheNextOneAndTheLastNone()
	{
		var setup = Go("Signals").AddComponent<SemaphoreRoute>();
		setup.route = Go("Route").AddComponent<Route>();
		setup.route.points = Enumerable.Range(0, 4).Select(i => Go("p" + i, setup.route.transform, i * 20).AddComponent<itemRoute>()).ToList();
		setup.Items = new[] { Add<SemItem>("Signal0"), Add<SemItem>("Signal1", setup.route.points[3].transform) };
		setup.forward = true;
		setup.UpdateSemaphorePoints();
		Assert.Equal(setup.route.points.Skip(1), setup.Items[0].pointsZone);
		Assert.Empty(setup.Items[1].pointsZone);
		Assert.Same(setup.Items[1], setup.route.points[3].GetComponent<SemaphorPoint>().semItem);
	}

	[Fact]
	public void TheAutopilotKeepsTheLimitAndStopsAtTheStationByItself()
	{
		var s = Started();
		var player = s.player;

		s.autopilot.onClick.Invoke();
		Assert.Equal(ControlManager.ControlsType.Autopilot, player.controlManager.GetControlsType());
		Assert.Equal(1, PlayerPrefsHelper.GetInt("Autopilot", 0));
		Assert.False(s.lever.StandartSliderRoot.activeSelf);
		Assert.True(Host.StepUntil(() => player.trainController.speed > 16.6f, 2000));
		Host.RunSeconds(1);
		Assert.Equal(player.trainSpeedLimits.GetCurrentLimit(), player.trainController.speed, 2);
		Assert.Equal(0, s.game.tickets);

		var stop = Go("StopPoint").transform;
		stop.position = player.PointFront.position + new Vector3(0, 0, 80);
		player.GetComponent<AutopilotController>().stationStopPoint = stop;
		Assert.True(Host.StepUntil(() => player.trainController.speed == 0, 2000));
		Assert.InRange(stop.position.z - player.PointFront.position.z, 0f, 1f);
		player.trainState.SetState(TrainState.State.onStationStay);
		Host.RunSeconds(9);
		Assert.Equal(0f, player.trainController.speed);
		Host.RunSeconds(2);
		Assert.True(player.trainController.speed > 0);

		s.autopilot.onClick.Invoke();
		Assert.Equal(ControlManager.ControlsType.StandartSlider, player.controlManager.GetControlsType());
		Assert.Equal(0, PlayerPrefsHelper.GetInt("Autopilot", 1));
		Assert.True(s.lever.StandartSliderRoot.activeSelf);
		Assert.False(player.GetComponent<AutopilotController>().enabled);
	}

	[Fact]
	public void TheEmergencyBrakeTakesTheTrainOffTheAutopilot()
	{
		var s = Started();
		s.autopilot.onClick.Invoke();
		Assert.True(Host.StepUntil(() => s.player.trainController.speed > 12, 2000));

		s.brake.PlayClip();
		Host.RunSeconds(3);

		Assert.Equal(ControlManager.ControlsType.StandartSlider, s.player.controlManager.GetControlsType());
		Assert.Equal(0, PlayerPrefsHelper.GetInt("Autopilot", 1));
		Assert.Equal(0f, s.lever.slider.value);
		Assert.True(s.player.trainController.speed < 1);
	}

	[Fact]
	public void PauseStopsTheGameAndResumeContinuesIt()
	{
		var s = Started();
		var player = s.player;
		s.lever.slider.value = 1;
		Host.RunSeconds(3);

		s.pause.onClick.Invoke();
		float z = player.transform.position.z;
		Host.RunSeconds(2);

		Assert.Equal(NGameMenu.NGameMenuState.Pause, NGameMenu.Instance.State);
		Assert.Equal(z, player.transform.position.z);
		Assert.True(s.pausePanel.activeSelf);
		Assert.False(s.hud.GameCanvas.activeSelf);
		Assert.False(s.hud.audioEngine.isPlaying);

		s.resume.onClick.Invoke();
		Host.RunSeconds(1);

		Assert.Equal(NGameMenu.NGameMenuState.Game, NGameMenu.Instance.State);
		Assert.True(player.transform.position.z > z + 1);
		Assert.False(s.pausePanel.activeSelf);
		Assert.True(s.hud.GameCanvas.activeSelf);
		Assert.True(s.hud.audioEngine.isPlaying);
	}

	[Fact]
	public void TheEndOfTheTripShowsAndSavesTheResultsThenGoesBackToTheMenu()
	{
		Host.SetScenes("menu", "game");
		TrainSpawnManager.currentSpawner = 0;
		Stats.SetDamageTrain(Stats.GetGameTrain(), 10);
		var s = Started();
		s.game.passangersTransfered = 10;
		TrainSpeedControlManager.Instance.TicketForOutStation(s.player);

		s.results.SelectEndGame(true);
		s.finish.onClick.Invoke();
		Host.Step();

		Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
		Assert.True(s.game.FinishStatus);
		Assert.False(s.results.EndChooseWindow.activeSelf);
		Assert.True(s.results.WinWindow.activeSelf);
		Assert.Equal("48", s.results.Silver.text);
		Assert.Equal("20", s.results.Exp.text);
		Assert.Equal("1", s.results.Tickets.text);
		Assert.Equal(48, Stats.Silver);
		Assert.Equal(20, Stats.Exp);
		Assert.Equal(1, Stats.Trips);
		Assert.True(s.stars.Star[0].enabled);
		Assert.False(s.stars.Star[1].enabled);
		Assert.False(s.fails.items[0].gameObject.activeSelf);
		Assert.True(s.fails.items[1].gameObject.activeSelf);
		Assert.Equal("You missed the station!", s.fails.items[1].GetComponent<Text>().text);
		Assert.Equal(50 / 3.6f, s.player.trainController.maxSpeed, 3);

		s.toMenu.onClick.Invoke();
		Host.Step(2);
		Assert.Equal("menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Equal(48, Stats.Silver);
	}
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoutePointTests : EngineTest
{
	Route line;
	UICoinCounter results;

	static T Part<T>(string name, System.Action<T> setup = null) where T : Component { return StationTests.Part(name, setup); }

	// A scene with the game UI and a straight line (points along z) that the spawner at z 0 starts the train on.
	void BuildScene()
	{
		new GameObject("menu").AddComponent<NGameMenu>();
		new GameObject("sound").AddComponent<SoundPlayer>();
		new GameObject("game").AddComponent<GameController>().maxTickets = 5;
		Part<UITickets>("tickets");
		Part<FailContainer>("fails");
		Part<CameraButton>("cameraButton");
		new GameObject("doorsWait").AddComponent<DoorsWait>();
		results = Part<UICoinCounter>("results");
		line = NewRoute("line");
	}

	static Route NewRoute(string name)
	{
		var route = new GameObject(name).AddComponent<Route>();
		route.points = new List<itemRoute>();
		return route;
	}

	// A route point with its action, its components list filled as the saved scene holds it.
	static T At<T>(Route route, Vector3 position) where T : Component
	{
		var point = new GameObject("point").AddComponent<itemRoute>();
		point.transform.position = position;
		route.points.Add(point);
		var action = point.GetComponent<T>() ?? point.gameObject.AddComponent<T>();
		point.components = new List<IRouteActivate>();
		if (action is IRouteActivate item) point.components.Add(item);
		return action;
	}

	static T At<T>(Route route, float z) where T : Component { return At<T>(route, new Vector3(0, 0, z)); }

	// The train prefab goes to Resources where the spawn manager loads the chosen train; it spawns the player.
	MainTrain Spawn(System.Action<MainTrain> fit = null)
	{
		At<Transform>(line, 1000);
		var prefab = StationTests.TrainBody();
		fit?.Invoke(prefab);
		prefab.gameObject.SetActive(true);
		Host.RegisterResource("GamePrefabs/PlayerTrains/" + Stats.GetGameTrain(), prefab.gameObject);
		var spawner = new GameObject("spawner").AddComponent<TrainSpawner>();
		spawner.route = line;
		spawner.startPoint = line.points[0];
		Part<TrainSpawnManager>("trains", m => m.spawner = spawner);
		Host.RunSeconds(0.5f);
		return Train.player;
	}

	static float Front { get { return Train.player.PointFront.position.z; } }

	static void DriveTo(float z, float speed = 10)
	{
		Train.player.trainController.speed = speed;
		Assert.True(Host.StepUntil(() => Front >= z, 3000));
	}

	[Fact]
	public void AtAForkTheChosenWayIsTakenOrTheDepotIsAnnounced()
	{
		BuildScene();
		var view = Part<ChooseWayView>("chooseWay");
		var branch = NewRoute("branch");
		At<Transform>(branch, new Vector3(0, 0, 45));
		var second = At<ItemChooseWay>(branch, new Vector3(10, 0, 70));
		At<Transform>(branch, new Vector3(60, 0, 150));
		var fork = At<ItemChooseWay>(line, 30);
		fork.newRoute = branch;
		fork.newItemPoint = branch.points[0];
		fork.forward = second.forward = true;
		second.newRoute = line;
		second.newItemPoint = line.points[0];
		At<Transform>(line, 60);
		var train = Spawn();

		DriveTo(27);
		Assert.False(view.panel.activeSelf);
		DriveTo(30);
		Assert.True(view.panel.activeSelf);
		view.nextRouteBtn.onClick.Invoke();
		Assert.False(view.panel.activeSelf);
		Assert.True(Host.StepUntil(() => train.routeFollower.currentRoute == branch && train.transform.position.x > 1, 500));

		Assert.True(Host.StepUntil(() => view.panel.activeSelf, 1000));
		view.depoBtn.onClick.Invoke();
		Assert.False(view.panel.activeSelf);
		Assert.True(train.InformatorTrain.ToDepo);
		Assert.True(Host.StepUntil(() => train.transform.position.x > 20, 1000));
		Assert.Equal(branch, train.routeFollower.currentRoute);
		train.InformatorTrain.PlaySound();
		Assert.Equal("toDepo", train.InformatorTrain.source.clip.name);
	}

	[Fact]
	public void TheDepotEntryEndsTheTripWithoutAWrongStopFine()
	{
		BuildScene();
		var exit = results.ExitDepoButton.AddComponent<Button>();
		exit.onClick.AddListener(results.ExitInDepo);
		At<ItemDepo>(line, 20).forward = false;
		At<ItemDepo>(line, 30).forward = true;
		At<ItemDepo>(line, 100).forward = true;
		var car = new GameObject("car").AddComponent<VagonTrain>();
		car.backLink = car.transform;
		car.gameObject.AddComponent<VagonEngine>();
		car.gameObject.AddComponent<Rigidbody>();
		Host.RegisterResource("GamePrefabs/PlayerVagons/Vagon_" + Stats.GetGameTrain(), car.gameObject);
		GameController.Instance.vagonCount = 1;
		var train = Spawn(t => t.vagonLink = StationTests.Add<Transform>(t.gameObject, "vagonLink", new Vector3(0, 0, -20)));

		DriveTo(25);
		Assert.Equal(TrainState.State.inTunnel, train.trainState.GetCurentState());
		DriveTo(32);
		Assert.Equal(TrainState.State.onDepoEnter, train.trainState.GetCurentState());
		Assert.False(exit.gameObject.activeSelf);
		train.trainController.speed = 0;
		Host.RunSeconds(7);
		Assert.True(exit.gameObject.activeSelf);
		Assert.Equal(0, GameController.Instance.tickets);

		DriveTo(70);
		train.trainController.speed = 0;
		Host.RunSeconds(1);
		Assert.False(exit.gameObject.activeSelf);
		DriveTo(102);
		train.trainController.speed = 0;
		Host.RunSeconds(1);
		Assert.True(exit.gameObject.activeSelf);
		exit.onClick.Invoke();
		Assert.True(results.WinWindow.activeSelf);
		Assert.Equal(NGameMenu.NGameMenuState.Win, NGameMenu.Instance.State);
		Assert.False(train.canMove);
	}

	[Fact]
	public void ChangingTheCabAtTheTerminusSendsTheTrainBack()
	{
		BuildScene();
		At<Transform>(line, 10);
		var cab = At<ItemChangeCabine>(line, 30);
		cab.btnChangeCabine = Part<Button>("changeCab");
		cab.btnChangeCabine.gameObject.SetActive(false);
		cab.spawner = new GameObject("terminus").AddComponent<TrainSpawner>();
		cab.spawner.transform.SetPositionAndRotation(new Vector3(0, 0, 40), Quaternion.Euler(0, 180, 0));
		cab.spawner.route = line;
		cab.spawner.startPoint = line.points[0];
		cab.spawner.forward = false;
		Part<MoodManager>("mood");
		Part<StationStopTrain_MiniGame>("stopGame");
		var voice = Part<VoiceManager>("voice").VoiceButton;
		var train = Spawn();

		DriveTo(32);
		Assert.False(cab.btnChangeCabine.gameObject.activeSelf);
		train.trainController.speed = 0;
		Host.Step();
		Assert.True(cab.btnChangeCabine.gameObject.activeSelf);
		cab.btnChangeCabine.onClick.Invoke();
		Host.Step(2);
		Assert.True(train == null);
		Assert.False(cab.btnChangeCabine.gameObject.activeSelf);

		var back = Train.player;
		Assert.False(back.routeFollower.forward);
		back.trainController.speed = 10;
		Assert.True(Host.StepUntil(() => Front < 14, 1000));
		Assert.True(back.transform.position.z < 40);
		back.trainState.SetState(TrainState.State.onStationStay);
		Assert.True(voice.activeSelf);
	}

	static T Zone<T>(float z) where T : Component
	{
		var zone = new GameObject("zone").AddComponent<BoxCollider>();
		zone.isTrigger = true;
		zone.size = new Vector3(6, 6, 2);
		zone.transform.position = new Vector3(0, 0, z);
		return zone.gameObject.AddComponent<T>();
	}

	[Fact]
	public void RainSkyAndSoundPointsStartTheWipersChangeTheSkyAndPlayTheirSounds()
	{
		BuildScene();
		Stats.WeatherType = 3;
		var rain = new GameObject("rain");
		rain.SetActive(false);
		var rainZone = Zone<CameraSwitcher>(25);
		rainZone.setState = true;
		var dryZone = Zone<CameraSwitcher>(85);
		rainZone.rain = dryZone.rain = rain;
		At<itemWeather>(line, 20).Weather = true;
		var sky = At<itemSkybox>(line, 40);
		sky.forward = sky.SetSkybox = true;
		var bridge = StationTests.Clip("bridge");
		At<itemAudio>(line, 50).item = bridge;
		var props = new GameObject("props").AddComponent<PropsSoundManager>();
		At<SoundRoute>(line, 60).NameSound = "horn";
		Host.RegisterResource("Sounds/horn", StationTests.Clip("horn"));
		At<itemSkybox>(line, 70).forward = true;
		var outside = new GameObject("outsideCamera").AddComponent<Camera>();
		outside.gameObject.AddComponent<ItemCam>().StateCam = ItemCam.TypeCam.Outside;
		var train = Spawn(t =>
		{
			t.gameObject.AddComponent<WipesTrain>().WipesAnimation = t.PointFront.gameObject.AddComponent<Animator>();
			t.GetComponent<TrainUserControls>().CamObjects[1].AddComponent<Camera>().gameObject.AddComponent<ItemCam>();
		});
		var wipers = train.GetComponent<WipesTrain>().WipesAnimation;
		var controls = train.trainUserController;

		Assert.False(wipers.enabled);
		DriveTo(26);
		Assert.True(wipers.enabled);
		Assert.True(rain.activeSelf);
		Assert.True(controls.canSwitchCamera);
		DriveTo(41);
		Host.RunSeconds(0.2f);
		Assert.Equal(CameraClearFlags.Skybox, outside.clearFlags);
		Assert.Equal(800, outside.farClipPlane);
		Assert.Equal(0f, RenderSettings.fogDensity);
		DriveTo(51);
		Assert.Same(bridge, props.SoundItem.clip);
		Assert.True(props.SoundItem.isPlaying);
		DriveTo(61);
		Assert.Contains(SoundPlayer.Instance.GetComponents<AudioSource>(), s => s.clip.name == "horn" && s.isPlaying);
		DriveTo(71);
		Host.RunSeconds(0.2f);
		Assert.Equal(CameraClearFlags.SolidColor, outside.clearFlags);
		Assert.Equal(200, outside.farClipPlane);
		Assert.Equal(0.04f, RenderSettings.fogDensity);

		CameraButton.Instance.ButtonClick();
		var cab = controls.CamObjects[1].GetComponent<Camera>();
		Assert.Equal(CameraClearFlags.SolidColor, cab.clearFlags);
		Assert.True(cab.useOcclusionCulling);
		DriveTo(86);
		Assert.False(rain.activeSelf);
		Assert.False(controls.canSwitchCamera);
		Assert.True(controls.camInside.gameObject.activeSelf);
		Assert.False(controls.CamObjects[1].activeSelf);
		CameraButton.Instance.ButtonClick();
		Assert.False(controls.CamObjects[1].activeSelf);
	}

	// The crash mini-game: its controller and the hidden countdown view with its animator and time text.
	static MiniGameCrashController CrashGame()
	{
		var go = new GameObject("crashGame");
		go.SetActive(false);
		var game = go.AddComponent<MiniGameCrashController>();
		var view = StationTests.Add<Animator>(go, "view", Vector3.zero).gameObject;
		view.SetActive(false);
		game.view = view.AddComponent<MiniGameCrashView>();
		typeof(MiniGameCrashView).GetField("time", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(game.view, StationTests.Add<Text>(view, "time", Vector3.zero));
		go.SetActive(true);
		return game;
	}

	[Fact]
	public void ACrashAtSpeedSetsTheTrainOnFireAndLosesTheTripFiveSecondsLater()
	{
		BuildScene();
		CrashGame();
		At<itemCrash>(line, 30);
		var train = Spawn(t =>
		{
			var crash = StationTests.Add<CrashTrain>(t.gameObject, "crash", Vector3.zero);
			crash.crashEffects = StationTests.Add<CrashChecker>(crash.gameObject, "fire", Vector3.zero).gameObject;
			crash.crashEffects.SetActive(false);
			crash.crashSound = crash.gameObject.AddComponent<AudioSource>();
			crash.crashSound.clip = StationTests.Clip("crash");
		});

		DriveTo(26, 15);
		Assert.False(train.crashTrain.crashEffects.activeSelf);
		Assert.True(Host.StepUntil(() => train.crashTrain.crashEffects.activeSelf, 20));
		Assert.True(train.crashTrain.crashSound.isPlaying);
		float z = train.transform.position.z;
		Host.RunSeconds(4.8f);
		Assert.Equal(z, train.transform.position.z);
		Assert.False(results.LossWindow.activeSelf);
		Host.RunSeconds(0.4f);
		Assert.True(results.LossWindow.activeSelf);
		Assert.Equal(NGameMenu.NGameMenuState.Loss, NGameMenu.Instance.State);
	}

	[Fact]
	public void TheTimedCrashGameIsWonAtTheDepotFireAndLostWhenTheTimeRunsOut()
	{
		BuildScene();
		var game = CrashGame();
		var early = At<fireDepo>(line, 20);
		var depot = At<fireDepo>(line, 60);
		early.FireWorkers = new GameObject("earlyFirefighters");
		depot.FireWorkers = new GameObject("firefighters");
		early.FireWorkers.SetActive(false);
		depot.FireWorkers.SetActive(false);
		early.forwardRoute = depot.forwardRoute = true;
		Spawn();

		DriveTo(22);
		Assert.False(early.FireWorkers.activeSelf);
		game.StartMiniGame(180);
		Host.RunSeconds(3.1f);
		Assert.True(game.view.gameObject.activeSelf);
		Assert.Equal("00:02:57", game.view.GetComponentInChildren<Text>().text);
		DriveTo(62);
		Assert.True(depot.FireWorkers.activeSelf);
		Assert.False(game.view.gameObject.activeSelf);
		Assert.False(MiniGameCrashController.isPlaing);
		Host.RunSeconds(1);
		Assert.False(results.LossWindow.activeSelf);

		game.StartMiniGame(2);
		Host.RunSeconds(1.5f);
		Assert.False(results.LossWindow.activeSelf);
		Host.RunSeconds(1);
		Assert.True(results.LossWindow.activeSelf);
	}
}

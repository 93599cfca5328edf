using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class StationTests : EngineTest
{
	readonly List<string> events = new List<string>();
	readonly List<(string, EventHandler)> listeners = new List<(string, EventHandler)>();
	MainTrain train;
	Station s0, s1;
	StationEnter arrive0, arrive1;
	StationStopTrain_MiniGame miniGame;
	MoodManager mood;
	Text passengers, tickets;
	Button voiceButton;

	public override void Dispose()
	{
		foreach (var (key, handler) in listeners) EventAgregator.RemoveListener(key, handler);
		base.Dispose();
	}

	void Listen(params string[] keys)
	{
		foreach (var key in keys)
		{
			EventHandler handler = () => events.Add(key);
			listeners.Add((key, handler));
			EventAgregator.AddListener(key, handler);
		}
	}

	// A UI part as the inspector holds it: its empty object, Text, Image, Slider, Button and sound references
	// filled with child objects (objects start hidden).
	internal static T Part<T>(string name, System.Action<T> setup = null) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		var c = go.AddComponent<T>();
		setup?.Invoke(c);
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) as Object != null) continue;
			if (f.FieldType == typeof(GameObject)) { var child = Add<Transform>(go, f.Name, Vector3.zero).gameObject; child.SetActive(false); f.SetValue(c, child); }
			else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(Slider) || f.FieldType == typeof(Button) || f.FieldType == typeof(AudioSource))
				f.SetValue(c, Add<Transform>(go, f.Name, Vector3.zero).gameObject.AddComponent(f.FieldType));
		}
		go.SetActive(true);
		return c;
	}

	internal static T Add<T>(GameObject parent, string name, Vector3 local) where T : Component
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = local;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// The passenger pool with its prefab (agent, obstacle, animator, body).
	static void Passengers()
	{
		var prefab = new GameObject("passenger");
		prefab.AddComponent<NavMeshAgent>();
		prefab.AddComponent<NavMeshObstacle>();
		prefab.AddComponent<Animator>();
		prefab.AddComponent<CapsuleCollider>().radius = 0.3f;
		var passenger = prefab.AddComponent<PassangerController>();
		Host.MakePrefab(prefab);
		Part<PassangersManager>("passengers").passangerPrefabs = new[] { passenger };
	}

	static Station MakeStation(string name, int index, float z)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(0, 0, z);
		var st = go.AddComponent<Station>();
		st.IndexStation = index;
		st.NameStation = name;
		st.rightDoors = true;
		st.arrived = Add<AudioSource>(go, "arrived", Vector3.zero);
		st.arrived.clip = Clip("arrived");
		st.arrived.playOnAwake = false;
		st.ambience = Add<AudioSource>(go, "ambience", Vector3.zero);
		st.stationCamera = new GameObject("stationCamera");
		st.stationCamera.transform.SetParent(go.transform);
		var forward = Add<BoxCollider>(go, "spawnForward", new Vector3(3, 0, -5));
		forward.size = new Vector3(1, 0.1f, 6);
		var reverse = Add<BoxCollider>(go, "spawnReverse", new Vector3(-3, 0, -5));
		reverse.size = new Vector3(1, 0.1f, 6);
		st.PassSpawnForward = st.passangerSpawnCollder = forward;
		st.PassSpawnReverse = reverse;
		st.exitPoint.Add(Add<Transform>(go, "exit", new Vector3(12, 0, -5)));
		go.SetActive(true);
		return st;
	}

	static itemRoute Point(Route route, float z, StationEnter enter)
	{
		var pt = Add<itemRoute>(route.gameObject, "point", new Vector3(0, 0, z));
		pt.components = new List<IRouteActivate>();
		if (enter) { var item = pt.gameObject.AddComponent<itemStation>(); item.se = enter; pt.components.Add(item); }
		route.points.Add(pt);
		return pt;
	}

	static StationEnter Enter(Station st, bool enter)
	{
		var se = new GameObject("stationEnter").AddComponent<StationEnter>();
		se.enter = enter;
		se.station = st;
		se.Target = Add<Transform>(st.gameObject, "stop", Vector3.zero);
		se.StartTarget = Add<Transform>(st.gameObject, "start", new Vector3(0, 0, -40));
		return se;
	}

	// Two stations (z 0 and 120) with passengers on a straight route: the arrival and departure points of each.
	internal static Route Line(out Station s0, out Station s1)
	{
		Passengers();
		s0 = MakeStation("S0", 0, 0);
		s1 = MakeStation("S1", 1, 120);
		new GameObject("stations").AddComponent<StationsManager>().stations = new List<Station> { s0, s1 };
		var route = new GameObject("route").AddComponent<Route>();
		route.points = new List<itemRoute>();
		Point(route, -30, Enter(s0, true));
		Point(route, 30, Enter(s0, false));
		Point(route, 90, Enter(s1, true));
		Point(route, 150, Enter(s1, false));
		Point(route, 1000, null);
		return route;
	}

	// A line scene: the game UI and managers, two stations (z 0 and 120) on a straight route, the player's
	// train 45 m before the first platform.
	void BuildLine()
	{
		Random.InitState(7);
		new GameObject("menu").AddComponent<NGameMenu>();
		new GameObject("sound").AddComponent<SoundPlayer>();
		new GameObject("game").AddComponent<GameController>().maxTickets = 5;
		tickets = Part<UITickets>("tickets").Tickets;
		Part<FailContainer>("fails");
		Part<CameraButton>("cameraButton");
		Part<SemaphoreController>("semaphores");
		Part<UISpeedometer>("speedometer");
		Part<TrainSpeedControlManager>("speedControl");
		miniGame = Part<StationStopTrain_MiniGame>("stopGame");
		var voice = Part<VoiceManager>("voice");
		voiceButton = voice.VoiceButton.AddComponent<Button>();
		voiceButton.onClick.AddListener(voice.OnVoiceButton_Click);
		mood = Part<MoodManager>("mood");
		mood.DurationLerp = 0.5f;
		new GameObject("doorsWait").AddComponent<DoorsWait>().delay = 3;
		passengers = Part<UIPassangersCount>("passengerCount").Passangers;

		var route = Line(out s0, out s1);
		arrive0 = route.points[0].GetComponent<itemStation>().se;
		arrive1 = route.points[2].GetComponent<itemStation>().se;

		train = TrainBody();
		train.transform.position = new Vector3(0, 0, -50);
		train.GetComponent<RouteFollower>().currentRoute = route;
		train.GetComponent<RouteFollower>().currentPoint = route.points[0];
		train.gameObject.SetActive(true);
		Host.RunSeconds(0.5f);
	}

	// The player's train as its prefab holds it (inactive): engine, route follower, front point, right and left
	// doors with a door point, door sound, announcer, cab cameras and the saloon trigger that counts passengers.
	internal static MainTrain TrainBody()
	{
		var go = new GameObject("Player");
		go.SetActive(false);
		go.AddComponent<Rigidbody>().isKinematic = true;
		var engine = go.AddComponent<TrainEngine>();
		engine.unbreakable = true;
		engine.maxSpeed = 80;
		var train = go.AddComponent<MainTrain>();
		train.isPlayer = true;
		train.canMove = true;
		go.AddComponent<TrainState>();
		go.AddComponent<RouteFollower>().forward = true;
		train.PointFront = Add<Transform>(go, "front", new Vector3(0, 0, 5));
		train.vagons = new Train[0];
		train.passangersInTrain = new List<PassangerController>();
		train.leftDoors = new[] { Door(go, -1.5f) };
		train.rightDoors = new[] { Door(go, 1.5f) };
		train.doorsPosition.Add(Add<Transform>(go, "doorPoint", new Vector3(1.2f, 0, 0)));
		train.soundDoors = Add<DoorSound>(go, "doorSound", Vector3.zero);
		train.soundDoors.source = train.soundDoors.gameObject.AddComponent<AudioSource>();
		train.InformatorTrain = Add<AutoInformator>(go, "informator", Vector3.zero);
		train.InformatorTrain.source = train.InformatorTrain.gameObject.AddComponent<AudioSource>();
		train.InformatorTrain.female.nextStations = new[] { Clip("next0"), Clip("next1"), Clip("next2") };
		train.InformatorTrain.female.toDepo = Clip("toDepo");
		var controls = go.AddComponent<TrainUserControls>();
		controls.camInside = Add<Camera>(go, "camInside", Vector3.zero);
		controls.CamObjects = new[] { Add<Transform>(go, "cam0", Vector3.zero).gameObject, Add<Transform>(go, "cam1", Vector3.zero).gameObject, Add<Transform>(go, "cam2", Vector3.zero).gameObject };
		var salon = Add<BoxCollider>(go, "salon", Vector3.zero);
		salon.isTrigger = true;
		salon.size = new Vector3(3, 3, 12);
		salon.gameObject.AddComponent<PassangerInsideScan>();
		return train;
	}

	static Doors Door(GameObject train, float x)
	{
		var door = Add<Doors>(train, "door", new Vector3(x, 0, 0));
		door.leftPart = Add<Transform>(door.gameObject, "leafL", Vector3.zero);
		door.rightPart = Add<Transform>(door.gameObject, "leafR", Vector3.zero);
		return door;
	}

	internal static AudioClip Clip(string name) { return AudioClip.Create(name, 132300, 1, 44100, false); }

	float Front { get { return train.PointFront.position.z; } }

	// Drives on at the given speed and brakes with the front half a metre before the station's stop mark.
	void StopAt(StationEnter arrival, float speed = 10)
	{
		train.trainController.speed = speed;
		Assert.True(Host.StepUntil(() => Front >= arrival.Target.position.z - 0.5f, 5000));
		train.trainController.speed = 0;
		Host.RunSeconds(1.1f);
	}

	[Fact]
	public void AtAPlatformTheDoorsOpenPassengersBoardAndAlightAtTheirStation()
	{
		BuildLine();
		Listen("MiniGameStop_Good", "OpenDoors", "CloseDoors", "PassengerTick");

		train.trainController.speed = 10;
		Host.StepUntil(() => train.trainState.GetCurentState() == TrainState.State.onStationEnter);
		Assert.True(miniGame.panel.activeSelf);
		Assert.NotEmpty(s0.passangers);
		train.controlManager.SetControlsType(ControlManager.ControlsType.Autopilot);
		Assert.True(Host.StepUntil(() => train.trainController.speed == 0, 2000));
		Assert.InRange(arrive0.Target.position.z - Front, 0f, 1f);
		train.controlManager.SetControlsType(ControlManager.ControlsType.StandartSlider);
		StopAt(arrive0);

		Assert.False(miniGame.panel.activeSelf);
		Assert.Contains("MiniGameStop_Good", events);
		Assert.Equal(TrainState.State.onStationStay, train.trainState.GetCurentState());
		Assert.True(train.rightDoors[0].isOpen);
		Assert.False(train.leftDoors[0].isOpen);
		Host.RunSeconds(6);
		int aboard = GameController.Instance.passangersInTrain;
		Assert.True(aboard > 0);
		Assert.Equal(aboard.ToString(), passengers.text);
		Assert.Equal(aboard, events.FindAll(e => e == "PassengerTick").Count);
		Assert.Equal(MoodManager.State.Activated, mood.MoodState);
		Assert.Equal("100%", mood.uiMood.text);
		Assert.True(voiceButton.gameObject.activeSelf);

		train.trainController.speed = 10;
		Host.Step();
		Assert.Contains("CloseDoors", events);
		Assert.False(train.rightDoors[0].isOpen);
		Assert.False(voiceButton.gameObject.activeSelf);
		Assert.Equal(aboard, train.passangersInTrain.Count);
		Assert.True(Host.StepUntil(() => train.trainState.GetCurentState() == TrainState.State.inTunnel));
		Assert.Equal(0, GameController.Instance.tickets);

		StopAt(arrive1);
		Assert.True(Host.StepUntil(() => GameController.Instance.passangersInTrain == 0, 500));
		Assert.Equal("0", passengers.text);
		Assert.Equal(MoodManager.State.Deactivated, mood.MoodState);
		Assert.Equal(aboard, GameController.Instance.passangersTransfered);
	}

	[Fact]
	public void ClosingTheDoorsTooSoonStoppingInTheTunnelAndPassingAPlatformAreFined()
	{
		BuildLine();
		DoorsWait.Instance.delay = 10;
		StopAt(arrive0);
		Assert.True(Host.StepUntil(() => mood.uiMood.text == "100%", 500));

		train.trainController.speed = 10;
		Host.RunSeconds(0.6f);
		Assert.Equal("1/5", tickets.text);
		Assert.Equal("60%", mood.uiMood.text);

		Host.StepUntil(() => Front >= 50);
		train.trainController.speed = 0;
		Host.RunSeconds(4);
		Assert.Equal(1, GameController.Instance.tickets);
		Host.RunSeconds(3);
		Assert.Equal("2/5", tickets.text);
		Assert.Equal(1, FailContainer.Instance.WrongStop);
		Assert.Equal("50%", mood.uiMood.text);

		train.trainController.speed = 10;
		Assert.True(Host.StepUntil(() => Front > 150));
		Host.RunSeconds(0.6f);
		Assert.Equal("3/5", tickets.text);
		Assert.Equal(1, FailContainer.Instance.MissStation);
		Assert.Equal("30%", mood.uiMood.text);
		Assert.Equal(TrainState.State.inTunnel, train.trainState.GetCurentState());
	}

	[Fact]
	public void TheAnnouncementButtonsPlayTheNextStationAndEachStopCountsOnceForTheMicrophoneMission()
	{
		PlayerPrefsHelper.SetInt("Mission4", 4);
		PlayerPrefsHelper.SetInt("Mission4Koef", 2);
		var missions = new GameObject("missions");
		missions.SetActive(false);
		var task = Add<MicrophoneTask>(missions, "microphone", Vector3.zero);
		task.id = 4;
		task.Gold = 10;
		missions.AddComponent<GameMissions>().CurrentTasks.Add(task);
		missions.SetActive(true);
		var reward = new GameObject("reward");
		reward.AddComponent<Button>();
		var window = Part<MissionsInteface>("missionWindow", m => m.reward = reward.AddComponent<RewardGameplay>());
		var informator = new GameObject("informatorButton").AddComponent<Button>();
		informator.onClick.AddListener(informator.gameObject.AddComponent<InformatorBtn>().ClickButtonInformator);
		BuildLine();
		int gold = Stats.Gold;
		AudioSource voice = train.InformatorTrain.source;

		informator.onClick.Invoke();
		Assert.Equal("next0", voice.clip.name);
		Assert.True(voice.isPlaying);
		StopAt(arrive0);
		informator.onClick.Invoke();
		Assert.Equal("next1", voice.clip.name);
		voiceButton.onClick.Invoke();
		voiceButton.onClick.Invoke();
		Assert.False(voiceButton.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefsHelper.GetInt("MicMission"));
		Assert.False(task.Done);

		StopAt(arrive1);
		voiceButton.onClick.Invoke();
		Assert.Equal("next2", voice.clip.name);
		Assert.True(task.Done);
		Assert.Equal(gold + 10, Stats.Gold);
		Assert.True(window.WindowTask.activeSelf);
		Assert.Equal("+10", window.Gold.text);
	}

	[Fact]
	public void TheCameraButtonCyclesTheCabCamerasAndAStopShowsThePlatformCamera()
	{
		BuildLine();
		var button = CameraButton.Instance.Button.AddComponent<Button>();
		button.onClick.AddListener(CameraButton.Instance.ButtonClick);
		var controls = train.trainUserController;
		GameObject inside = controls.camInside.gameObject;
		Assert.True(button.gameObject.activeSelf);

		button.onClick.Invoke();
		Assert.True(controls.CamObjects[1].activeSelf);
		button.onClick.Invoke();
		Assert.False(controls.CamObjects[1].activeSelf);
		Assert.True(controls.CamObjects[2].activeSelf);
		button.onClick.Invoke();
		Assert.False(controls.CamObjects[2].activeSelf);
		Assert.True(inside.activeSelf);
		button.onClick.Invoke();

		train.trainController.speed = 10;
		Host.StepUntil(() => train.currentStation != null);
		Assert.False(controls.CamObjects[1].activeSelf);
		Assert.True(inside.activeSelf);
		Assert.False(button.gameObject.activeSelf);
		Assert.True(s0.arrived.isPlaying);
		StopAt(arrive0);
		Assert.True(s0.stationCamera.activeSelf);
		Assert.False(inside.activeSelf);

		train.trainController.speed = 10;
		Host.StepUntil(() => train.currentStation == null);
		Assert.False(s0.stationCamera.activeSelf);
		Assert.True(inside.activeSelf);
		Assert.True(button.gameObject.activeSelf);

		// a drag across its screen area turns the outside camera
		var orbit = new GameObject("orbit").AddComponent<TCamera>();
		orbit.tBase = orbit.transform;
		orbit.pivot = Add<Transform>(orbit.gameObject, "pivot", Vector3.zero);
		orbit.sense = 100;
		orbit.mRect = new Rect(0, 0, 1, 1);
		Input.mousePosition = new Vector3(500, 500);
		Host.PressKey(KeyCode.Mouse0);
		Host.Step();
		Input.mousePosition = new Vector3(700, 500);
		Host.Step();
		Assert.InRange(orbit.transform.eulerAngles.y, 10f, 30f);
	}
}

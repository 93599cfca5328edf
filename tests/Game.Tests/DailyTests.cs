using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DailyTests : EngineTest
{
	static readonly Dictionary<Type, string> Events = new Dictionary<Type, string> { { typeof(HornTask), "Horn" }, { typeof(MoreTripsTask), "MoreTrips" }, { typeof(MicrophoneTask), "MicMission" } };
	readonly string timeUrl = GetTime.Url;
	readonly List<string> log = new List<string>();
	readonly int port;

	public DailyTests()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		TimeServer.Start(port);
		GetTime.Url = "http://127.0.0.1:" + port + "/";
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
		PlayerPrefsHelper.SetBool("TutorialStarted", true);
		UnityEngine.Object.DontDestroyOnLoad(new GameObject("SoundPlayer").AddComponent<SoundPlayer>().gameObject);
		new GameObject("InApp").AddComponent<InAppSubway>();
		Host.SetScenes("menu", "game");
	}

	public override void Dispose()
	{
		TimeServer.Stop(port);
		TimeServer.Offset = TimeSpan.Zero;
		GetTime.Url = timeUrl;
		base.Dispose();
	}

	// A scene object under parent, its empty GameObject/Text/Image/Button fields filled with children as the inspector holds them.
	internal static T Part<T>(Transform parent, string name, Action<T> setup = null) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(parent, false);
		var c = go.AddComponent<T>();
		setup?.Invoke(c);
		foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.GetValue(c) as UnityEngine.Object != null) continue;
			if (f.FieldType == typeof(GameObject)) { var child = new GameObject(f.Name); child.SetActive(false); child.transform.SetParent(go.transform, false); f.SetValue(c, child); }
			else if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(Button))
				f.SetValue(c, Part<Transform>(go.transform, f.Name).gameObject.AddComponent(f.FieldType));
		}
		go.SetActive(true);
		return c;
	}

	internal static Button Btn(GameObject go, UnityEngine.Events.UnityAction click)
	{
		var button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}

	// Steps frames (with short real pauses for the time server's answer) until the condition holds.
	internal static void Await(Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition(); i++) { Host.Step(); Thread.Sleep(5); }
		Assert.True(condition());
	}

	// The missions kept across scenes: horn 3 times, 2 trips, 2 announcements.
	static GameMissions Missions()
	{
		var go = new GameObject("GameMissions");
		go.SetActive(false);
		go.AddComponent<GameMissions>();
		void Task<T>(int id, int koef, int gold) where T : BaseTask { Part<T>(go.transform, typeof(T).Name, t => { t.id = id; t.Description = typeof(T).Name + " {0}"; t.from = koef; t.to = koef + 1; t.Gold = gold; }); }
		Task<HornTask>(0, 3, 10);
		Task<MoreTripsTask>(1, 2, 20);
		Task<MicrophoneTask>(2, 2, 30);
		go.SetActive(true);
		return GameMissions.Instance;
	}

	// The menu's task list: the spawner and the scroll it fills with items.
	static MenuTaskSpawner TaskList(int perDay, out Transform list)
	{
		var item = Part<itemInterfaceTask>(null, "TaskItem");
		Host.MakePrefab(item.gameObject);
		list = Part<TaskScrollSpawner>(null, "TaskScroll", s => { s.TaskPrefab = item.gameObject; s.Target = new GameObject("List"); }).Target.transform;
		return Part<MenuTaskSpawner>(null, "Missions", m => m.MaxTasksPerDay = perDay);
	}

	class Menu
	{
		public GetTime time;
		public GameObject window, loadScreen;
		public ItemDayCard[] days;
		public ItemStartPrize todayGold;
		public Button prizeCard, take;
		public Transform tasks;
	}

	// The menu's daily bonus: time, missions, the bonus window with day cards and the prize card, the connect step.
	static Menu DailyMenu()
	{
		var m = new Menu { time = new GameObject("GetTime").AddComponent<GetTime>() };
		Part<ShopSubway>(null, "Shop");
		Missions();
		var spawner = TaskList(2, out m.tasks);
		Part<DailyScoresManager>(null, "Scores", s => { s.DailyGold = new[] { 1, 2, 3, 4, 5, 6, 7 }; s.DailySilver = new[] { 10, 20, 30, 40, 50, 60, 70 }; s.SpecialPrizeGold = 100; });
		m.window = new GameObject("DailyWindow");
		m.window.SetActive(false);
		m.days = Enumerable.Range(0, 7).Select(i => Part<ItemDayCard>(m.window.transform, "Day" + i, d => d.DayCard = i)).ToArray();
		m.todayGold = Part<ItemStartPrize>(m.window.transform, "TodayGold", p => p.typeCard = ItemStartPrize.Type.Gold);
		Part<DailyRandom>(m.window.transform, "Random", r => r.ImagePrize = new Sprite[3]);
		var card = Part<ItemPrizeCard>(m.window.transform, "PrizeCard", c =>
		{
			c.gameObject.AddComponent<TweenTransform>().enabled = false;
			c.Center = m.window.transform;
			c.ValutaItem = new Sprite[2];
		});
		card.itemImage.gameObject.AddComponent<CanvasGroup>();
		card.itemImage.gameObject.AddComponent<TweenAlphaCanvas>();
		m.prizeCard = Btn(card.gameObject, card.SetPrize);
		var daily = Part<DailyBonusManager>(null, "DailyBonus", d => { d.gt = m.time; d.Missions = spawner; d.MissionsWindow = m.window; });
		m.take = Btn(Part<Transform>(m.window.transform, "Take").gameObject, daily.ConfirmDailyReward);
		m.loadScreen = new GameObject("LoadScreen");
		Part<ConnectManager>(null, "Connect", c => { c.db = daily; c.LoadScreen = m.loadScreen; });
		return m;
	}

	[Fact]
	public void TheDailyBonusGivesEachDaysPrizeOnceAndAMissedDayRestartsTheStreak()
	{
		Menu m = null;
		Host.SceneBuilders["menu"] = () => m = DailyMenu();
		void Launch(double day)
		{
			TimeServer.Offset = TimeSpan.FromDays(day);
			SceneManager.LoadScene("menu");
			Host.Step();
			Await(() => m.window.activeSelf || m.tasks.childCount > 0);
			Host.Step();
		}
		void TakePrize(int day)
		{
			Assert.True(m.window.activeSelf);
			Assert.Equal(day, DailyBonusManager.curRewardNumber);
			Assert.True(m.days[day].CurIndicator.activeSelf && m.days.Count(d => d.CurIndicator.activeSelf) == 1);
			Assert.Equal("" + (day + 1), m.todayGold.text.text);
			int gold = Stats.Gold, silver = Stats.Silver;
			m.prizeCard.onClick.Invoke();
			m.prizeCard.onClick.Invoke();
			Assert.True(Stats.Gold - gold == day + 1 && Stats.Silver == silver || Stats.Silver - silver == 10 * (day + 1) && Stats.Gold == gold);
			m.take.onClick.Invoke();
		}

		Launch((DateTime.Now.AddYears(-1) - DateTime.UtcNow).TotalDays);
		TakePrize(0);
		Launch(-3);
		TakePrize(0);
		Host.RunSeconds(0.5f);
		Assert.Equal(2, m.tasks.childCount);

		Launch(-3);
		Assert.False(m.window.activeSelf);
		Assert.Equal(1, PlayerPrefsHelper.GetInt("LAST_DAILY_REWARD_NUMBER", 0));

		Launch(-2);
		TakePrize(1);
		Assert.Equal(2, PlayerPrefsHelper.GetInt("LAST_DAILY_REWARD_NUMBER", 0));

		Launch(0);
		TakePrize(0);
		Assert.Equal(1, PlayerPrefsHelper.GetInt("LAST_DAILY_REWARD_NUMBER", 0));
	}

	[Fact]
	public void WithoutTheTimeServerTheMenuOpensWithNoBonus()
	{
		TimeServer.Stop(port);
		Menu m = null;
		Host.SceneBuilders["menu"] = () => m = DailyMenu();
		SceneManager.LoadScene("menu");
		Await(() => log.Count(l => l.StartsWith("Время из сети не получено")) == 2);
		Host.Step();
		Assert.False(m.window.activeSelf);
		Assert.False(PlayerPrefsHelper.HasKey("Today"));
		Assert.False(m.loadScreen.activeSelf);
	}

	[Fact]
	public void ASpinLandsOnAPrizeCardCollectedOnceAndTheRouletteThenWaitsItsTime()
	{
		var time = new GameObject("GetTime").AddComponent<GetTime>();
		Part<ShopSubway>(null, "Shop");
		var buttons = Part<RewardMenu>(null, "RouletteButtons", r => { r.gt = time; r.TimeWaitMin = 1; });
		var roulette = Part<DailyRoulette>(null, "DailyRoulette", d => d.rewardMenu = buttons);
		var final = Part<RouletteFinal>(roulette.FinalWindow.transform, "Final");
		var collect = Btn(Part<Transform>(roulette.FinalWindow.transform, "Collect").gameObject, roulette.TakePrize);
		var window = new GameObject("Roulette");
		window.SetActive(false);
		var strip = Part<TweenTransform>(window.transform, "Strip", t => { t.enabled = false; t.to = window.transform; });
		strip.onFinished.Add(new EventDelegate(roulette, "ShowResult"));
		var prize = Part<TargetPrize>(strip.transform, "Target");
		var koef = Part<TargetKoef>(strip.transform, "Koef");
		roulette.ResultCard = prize.Description;
		var swipe = Part<SwipeDailyBonus>(window.transform, "Swipe", s =>
		{
			s.TweenSwipe = strip; s.Cursor = window.transform;
			s.StandartSwipe = 100; s.FastSwipe = 300; s.FastestSwipe = 600;
			s.StandartDuration = 2; s.FastDuration = 3; s.FastestDuration = 4;
		});
		var start = Btn(buttons.StartBonusBtn, () => window.SetActive(true));
		Await(() => time.DateTimeNow != default(DateTime));
		Host.RunSeconds(1.1f);
		Assert.True(buttons.StartBonusBtn.activeSelf && !buttons.TimerBtn.activeSelf);

		start.onClick.Invoke();
		swipe.OnPointerDown(new PointerEventData(null) { position = new Vector2(500, 0) });
		swipe.OnPointerUp(new PointerEventData(null) { position = Vector2.zero });
		Host.RunSeconds(2.5f);
		Assert.False(roulette.FinalWindow.activeSelf);
		Host.RunSeconds(0.6f);
		Assert.True(roulette.FinalWindow.activeSelf);
		Assert.Equal(prize.Description.text, final.Description.text);
		Assert.NotEqual("", final.Description.text);

		int gold = Stats.Gold, silver = Stats.Silver;
		collect.onClick.Invoke();
		collect.onClick.Invoke();
		Assert.Equal(gold + prize.ResultGold * koef.koef, Stats.Gold);
		Assert.Equal(silver + prize.ResultSilver * koef.koef, Stats.Silver);
		Assert.True(prize.ResultGold + prize.ResultSilver > 0);
		Host.RunSeconds(1.1f);
		Assert.True(buttons.TimerBtn.activeSelf && !buttons.StartBonusBtn.activeSelf);
		Assert.StartsWith("00 : 5", buttons.TimerText.text);
		buttons.gameObject.SetActive(false);
		buttons.gameObject.SetActive(true);
		Host.RunSeconds(60);
		Assert.True(buttons.StartBonusBtn.activeSelf && !buttons.TimerBtn.activeSelf);
	}

	class Trip
	{
		public MissionsInteface missions;
		public Button watch, toDepot, horn;
	}

	// The driving scene's missions window with its double-by-video button.
	static Trip MissionsTrip()
	{
		var t = new Trip();
		Part<NGameMenu>(null, "Menu");
		t.horn = Btn(new GameObject("Horn"), Part<EndGameNextButton>(null, "Hud", h => h.tutor = false).Horn);
		var video = Part<Button>(null, "Video").gameObject.AddComponent<RewardGameplay>();
		t.watch = Btn(video.gameObject, video.GetReward);
		t.missions = Part<MissionsInteface>(null, "Missions", m => m.reward = video);
		t.toDepot = Btn(new GameObject("ToDepot"), t.missions.DisableScene);
		return t;
	}

	[Fact]
	public void TheDaysTasksAreListedCountedFromGameEventsPaidOnceAndDoubledByAVideo()
	{
		var missions = Missions();
		var spawner = TaskList(2, out var list);
		spawner.SpawnNewTasks();
		Host.RunSeconds(0.5f);
		Assert.Equal(2, missions.CurrentTasks.Distinct().Count());
		Assert.Equal("2", spawner.NumTasks.text);
		var task = missions.CurrentTasks[0];
		Assert.Equal(task.GetType().Name + " " + task.Koef, task.Description);
		Assert.Equal(missions.CurrentTasks.Select((t, i) => (i + 1) + ".     " + t.Description), list.GetComponentsInChildren<itemInterfaceTask>().Select(i => i.Descrtiption.text));

		Trip trip = null;
		Host.SceneBuilders["game"] = () => trip = MissionsTrip();
		SceneManager.LoadScene("game");
		Host.Step(2);
		int gold = Stats.Gold;
		for (int i = 1; i < task.Koef; i++) EventAgregator.Invoke(Events[task.GetType()]);
		Assert.False(task.Done || trip.missions.WindowTask.activeSelf);
		Assert.Equal(gold, Stats.Gold);
		EventAgregator.Invoke(Events[task.GetType()]);
		EventAgregator.Invoke(Events[task.GetType()]);
		Assert.True(task.Done);
		Assert.Equal(gold + task.Gold, Stats.Gold);
		Assert.True(trip.missions.WindowTask.activeSelf && trip.watch.gameObject.activeSelf);
		Assert.Equal(task.Description, trip.missions.Description.text);
		Assert.Equal("+" + task.Gold, trip.missions.Gold.text);

		trip.watch.onClick.Invoke();
		Host.RunSeconds(2.5f);
		Assert.Equal(gold + 2 * task.Gold, Stats.Gold);
		Assert.Equal("+" + 2 * task.Gold, trip.missions.Gold.text);
		Assert.False(trip.watch.gameObject.activeSelf);
		trip.toDepot.onClick.Invoke();
	}

	[Fact]
	public void ATasksCountIsKeptAcrossTripsWithoutDoubleCountingAndTheNextDayStartsAfresh()
	{
		var missions = Missions();
		TaskList(3, out _).SpawnNewTasks();
		var horn = (HornTask)missions.AllTasks[0];
		Trip trip = null;
		Host.SceneBuilders["game"] = () => trip = MissionsTrip();
		SceneManager.LoadScene("game");
		Host.Step(2);
		trip.horn.onClick.Invoke();
		trip.toDepot.onClick.Invoke();
		SceneManager.LoadScene("game");
		Host.Step(2);
		trip.horn.onClick.Invoke();
		EventAgregator.Invoke("MicMission");
		Assert.False(horn.Done);
		int gold = Stats.Gold;
		trip.horn.onClick.Invoke();
		Assert.True(horn.Done);
		Assert.Equal(gold + 10, Stats.Gold);
		trip.toDepot.onClick.Invoke();

		MenuTaskSpawner spawner = null;
		Transform list = null;
		Host.SceneBuilders["menu"] = () => spawner = TaskList(3, out list);
		SceneManager.LoadScene("menu");
		Host.Step();
		spawner.LoadMissions();
		Host.RunSeconds(0.5f);
		Assert.Equal("2", spawner.NumTasks.text);
		var shown = list.GetComponentsInChildren<itemInterfaceTask>().Single(i => i.TaskDone.activeSelf);
		Assert.Equal(3, list.childCount);
		Assert.Contains('\u0336', shown.Descrtiption.text);

		spawner.SpawnNewTasks();
		Assert.False(horn.Done);
		Assert.Equal(0, horn.NumHorns);
		Assert.Equal(0, ((MicrophoneTask)missions.AllTasks[2]).NumVoices);
		Assert.Equal("3", spawner.NumTasks.text);
	}

	[Fact]
	public void EachNewDayPicksDifferentTasksAndFewerSavedTasksThanADaysCountAllShow()
	{
		var missions = Missions();
		var spawner = TaskList(2, out _);
		UnityEngine.Random.InitState(1);
		for (int day = 0; day < 8; day++)
		{
			spawner.SpawnNewTasks();
			Assert.Equal(2, missions.CurrentTasks.Distinct().Count());
		}
		Host.RunSeconds(0.5f);

		TaskList(3, out var list).LoadMissions();
		Host.RunSeconds(0.5f);
		Assert.Equal(2, list.childCount);
		Assert.DoesNotContain(log, l => l.Contains("Exception"));
	}

	// The menu's free-gold video: the button on the main screen, its cooldown timer and the video window.
	static (RewardedStat, timerContent) VideoMenu()
	{
		Part<ShopSubway>(null, "Shop");
		Part<UtilSkill>(null, "Skill", s => s.IntervalMain = Enumerable.Range(0, 60).Select(i => 100f * i).ToArray());
		Part<StatisticPlayer>(null, "Profile", p => p.Pers = p.ZvanieMain = p.ZvanieStatisticWindow = p.Avatar =
			Enumerable.Range(0, 4).Select(i => new GameObject("Rank" + i).AddComponent<Image>()).ToArray());
		var timer = Part<timerContent>(null, "VideoTimer", t => t.ActiveButton = new GameObject("GoldForVideo"));
		var stat = Part<RewardedStat>(null, "GoldVideo", r => r.GoldProfit = 25);
		Btn(timer.ActiveButton, stat.OpenWindow);
		Btn(stat.BtnWatch, stat.GetReward);
		return (stat, timer);
	}

	[Fact]
	public void AVideoGivesFreeGoldOnceAndTheOfferWaitsAnHourEvenAfterARelaunch()
	{
		(RewardedStat stat, timerContent timer) s = default;
		Host.SceneBuilders["menu"] = () => s = VideoMenu();
		SceneManager.LoadScene("menu");
		Host.Step(2);
		Assert.True(s.timer.ActiveButton.activeSelf && !s.timer.TimerObj.activeSelf);
		s.timer.ActiveButton.GetComponent<Button>().onClick.Invoke();
		Host.Step();
		Assert.True(s.stat.WindowReward.activeSelf && s.stat.BtnWatch.activeSelf);

		int gold = Stats.Gold;
		s.stat.BtnWatch.GetComponent<Button>().onClick.Invoke();
		Host.Step(2);
		Assert.Equal(gold + 25, Stats.Gold);
		Assert.False(s.stat.WindowReward.activeSelf);
		Assert.True(!s.timer.ActiveButton.activeSelf && s.timer.TimerObj.activeSelf);
		Assert.Matches("^(00:59:5\\d|01:00:00)$", s.timer.textTimer.text);

		SceneManager.LoadScene("menu");
		Host.Step(3);
		Assert.True(!s.timer.ActiveButton.activeSelf && s.timer.TimerObj.activeSelf);
		Assert.Matches("^(00:59:5\\d|01:00:00)$", s.timer.textTimer.text);
		Assert.Equal(gold + 25, Stats.Gold);
	}

	[Fact]
	public void WatchingTheNeededVideosRentsTheTrainForItsHoursThenTheVideosStartAgain()
	{
		for (int i = 1; i <= 21; i++)
		{
			Host.RegisterResource("MenuPrefabs/InterfaceTrains/InterfaceTrain_" + i, new GameObject("InterfaceTrain_" + i));
			var model = new GameObject("MenuTrain_" + i);
			model.SetActive(false);
			model.AddComponent<MenuTrain>().Lenses = Part<Transform>(model.transform, "Lenses").gameObject;
			if (i == 1)
			{
				model.AddComponent<ColorParams>().NameTrain = "T1";
				var locker = model.AddComponent<inAppLocker>();
				locker.idInApp = "train5"; locker.targetRewards = 3;
			}
			Host.RegisterResource("MenuPrefabs/ModelTrains/MenuTrain_" + i, model);
		}
		var time = new GameObject("GetTime").AddComponent<GetTime>();
		Part<TrainsManagerInterface>(null, "Trains");
		Part<RepairManager>(null, "Repair");
		Button Make(string name, List<Button> list) { var b = Part<Button>(null, name); Part<Text>(b.transform, "Text"); list.Add(b); return b; }
		var online = new GameObject("Online");
		var sale = Part<RewardSaleCostili>(null, "VideoTrain", r => { r.countRewardText.Add(new GameObject("Count").AddComponent<Text>()); r.connectContainers.Add(online); });
		var toRent = Btn(Make("WatchToRent", sale.yellowRentButtons).gameObject, sale.GetReward);
		var watch = Btn(Make("Watch", sale.showRewardButtons).gameObject, sale.GetReward);
		var rent = Btn(Make("Rent", sale.rentButtons).gameObject, sale.RentTrain);
		var play = Make("Play", sale.inappPlayButtons);
		Part<TrainUISpawner>(null, "TrainList");
		Part<TrainModelSpawner>(null, "Models", t => t.PointSpawn = t.transform);
		Await(() => time.DateTimeNow != default(DateTime));
		Host.Step(2);
		Assert.True(toRent.gameObject.activeSelf && !watch.gameObject.activeSelf && !rent.gameObject.activeSelf);
		Assert.Equal("0/3", sale.countRewardText[0].text);
		sale.gameObject.SetActive(false);
		online.SetActive(false);
		AMEvents.Ad.RewardedVideo.Show();
		Assert.False(online.activeSelf);
		sale.gameObject.SetActive(true);

		toRent.onClick.Invoke();
		Assert.True(watch.gameObject.activeSelf && !toRent.gameObject.activeSelf);
		Assert.Equal("1/3", sale.countRewardText[0].text);
		watch.onClick.Invoke();
		Assert.False(Stats.IsTrainBuyed("T1"));
		watch.onClick.Invoke();
		Assert.True(rent.gameObject.activeSelf && !watch.gameObject.activeSelf);
		Assert.True(Stats.IsTrainBuyed("T1"));
		Time.timeScale = 0f;
		AMEvents.Ad.RewardedVideo.Show();
		Assert.Equal(0f, Time.timeScale);
		Time.timeScale = 1f;

		rent.onClick.Invoke();
		Host.Step();
		Assert.True(play.gameObject.activeSelf && !rent.gameObject.activeSelf);
		Assert.Equal("23h 59m", play.GetComponentInChildren<Text>().text);

		TimeServer.Offset = TimeSpan.FromHours(24) - TimeSpan.FromSeconds(5);
		time.GetRealTime(null, null);
		Await(() => time.DateTimeNow > DateTime.UtcNow.AddHours(23));
		Host.RunSeconds(1.1f);
		Assert.True(play.gameObject.activeSelf && !toRent.gameObject.activeSelf);
		Assert.Equal("0h 0m", play.GetComponentInChildren<Text>().text);
		TimeServer.Offset = TimeSpan.FromHours(24);
		time.GetRealTime(null, null);
		Await(() => toRent.gameObject.activeSelf);
		Assert.False(play.gameObject.activeSelf);
		Assert.Equal("0/3", sale.countRewardText[0].text);
	}
}

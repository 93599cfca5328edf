using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	static readonly string[] Names = { "81-717.2M", "81-717.5", "AYG-27" };
	readonly List<string> log = new List<string>();
	MenuController menu;
	MapController map;
	TrainsManagerInterface trains;
	TrainUISpawner spawner;
	ShopSubway shop;
	RepairManager repair;
	ColorChangerController paint;
	ColorChangerView paintView;
	StatisticPlayer profile;
	LogosTrains logos;
	LvlUpView levelUp;
	NYMusic music;
	Action<Transform> extra = root => { };

	// Fills every empty engine/UI/tween reference as the inspector holds one: a child object per field.
	static void Wire(Component c)
	{
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (!Creatable(t) && !(f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t))) continue;
			if (f.FieldType.IsArray)
			{
				var a = (Array)f.GetValue(c);
				if (a == null || a.Length == 0) a = Array.CreateInstance(t, 6);
				for (int i = 0; i < a.Length; i++) if (a.GetValue(i) == null && Creatable(t)) a.SetValue(Make(t, c, f.Name + i), i);
				f.SetValue(c, a);
			}
			else if (f.GetValue(c) as UnityEngine.Object == null) f.SetValue(c, Make(t, c, f.Name));
		}
	}

	static bool Creatable(Type t)
	{
		return t == typeof(GameObject) || t == typeof(Transform) || t == typeof(Material) || typeof(UITweener).IsAssignableFrom(t)
			|| typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(GameObject).Assembly && !t.IsAbstract;
	}

	static object Make(Type t, Component owner, string name)
	{
		if (t == typeof(Material)) return new Material((Shader)null);
		var go = new GameObject(name);
		go.transform.SetParent(owner.transform, false);
		if (t == typeof(GameObject)) { go.SetActive(false); return go; }
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t.IsAbstract ? typeof(TweenScale) : t);
	}

	static T Part<T>(Transform parent, string name = null) where T : Component
	{
		var go = new GameObject(name ?? typeof(T).Name);
		go.transform.SetParent(parent, false);
		var c = go.AddComponent<T>();
		Wire(c);
		return c;
	}

	static void Prefab(string path, Action<GameObject> build, bool active = true)
	{
		var go = new GameObject(path);
		go.SetActive(false);
		build(go);
		Host.RegisterResource(path, go);
		go.SetActive(active);
	}

	static PELLATORItemNonconsumable Item(string id) { return new PELLATORItemNonconsumable { id = id }; }

	// The menu scene as it loads: store, profile, garage (21 trains), shop, paint, map, menu.
	void BuildMenu()
	{
		for (int i = 1; i <= 21; i++)
		{
			string name = i <= Names.Length ? Names[i - 1] : "Train" + i;
			int level = i == 3 ? 5 : 0;
			Prefab("MenuPrefabs/InterfaceTrains/InterfaceTrain_" + i, go =>
			{
				Wire(go.AddComponent<uiMenuTrain>());
				var p = go.AddComponent<ParamsTrain>();
				p.NameTrain = name; p.MaxSpeed = 80 + i; p.MaxOutPut = 4; p.Weight = 35; p.PeopleCapacity = 300; p.TypeTrain = "retro";
			});
			Prefab("MenuPrefabs/ModelTrains/MenuTrain_" + i, go =>
			{
				Wire(go.AddComponent<MenuTrain>());
				var color = go.AddComponent<TrainColor>();
				Wire(color);
				color.trainName = name;
				color.masksFiles = new[] { new TrainColor.MaskLineTemp(), new TrainColor.MaskLineTemp() };
				var locker = go.AddComponent<TrainLocker>();
				locker.FreeTrain = i == 1; locker.TargetLevel = level; locker.TargetSilver = 100 * i; locker.TargetGold = 10 * i;
			}, false);
		}
		var root = new GameObject("Menu");
		root.SetActive(false);
		var store = Part<PELLATORStoreManager>(root.transform);
		store.nonconsumables = new[] { "noads", "t1", "t2", "t3", "t4", "t5", "t6", "t7", "AllTrainsPack", "vip", "FlagsPack" }.Select(Item).ToArray();
		Part<SoundPlayer>(root.transform);
		music = new GameObject("NYMusic").AddComponent<NYMusic>();
		music.GameClip = AudioClip.Create("game", 44100, 1, 44100, false);
		var skill = Part<UtilSkill>(root.transform);
		skill.IntervalMain = Enumerable.Range(0, 60).Select(i => 100f * i).ToArray();
		profile = Part<StatisticPlayer>(root.transform);
		trains = Part<TrainsManagerInterface>(root.transform);
		trains.MaxDamageTrain = 40;
		repair = Part<RepairManager>(root.transform);
		shop = Part<ShopSubway>(root.transform);
		shop.TryPaid = trains.BuyLevelTrain;
		shop.NextButton = trains.NextButton;
		shop.CurSilverTrain = trains.PriceSilver;
		shop.CurGoldTrain = trains.PriceGold;
		Part<HelperAlarm>(root.transform);
		var info = Part<InfoTrainsData>(root.transform);
		var first = info.FirstTrain.AddComponent<ParamsTrain>();
		first.NameTrain = Names[0]; first.MaxSpeed = 81;
		Part<TrainStatistic>(root.transform);
		spawner = Part<TrainUISpawner>(root.transform);
		logos = Part<LogosTrains>(root.transform);
		logos.IcnTrains = Names.Select(n => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();
		paintView = Part<ColorChangerView>(root.transform);
		paintView.shareController = Part<ShareController>(paintView.transform);
		paintView.colorPicker = Part<ColorPicker>(paintView.transform);
		paintView.buttonMainColor.gameObject.AddComponent<Text>();
		paintView.buttonLineColor.gameObject.AddComponent<Text>();
		paint = Part<ColorChangerController>(root.transform);
		typeof(ColorChangerController).GetField("view", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(paint, paintView);
		menu = Part<MenuController>(root.transform);
		menu.ColorController = paint;
		menu.gpB = Part<GirlPlayButtonControl>(root.transform);
		menu.CutSceneScript = Part<CutScenesMenu>(root.transform);
		Part<FrontCamera>(root.transform).FrontCam.AddComponent<TweenPosition>();
		map = Part<MapController>(menu.MapsContainer.transform);
		map.LinesInfo = Enumerable.Range(0, 6).Select(i => Line(Part<LineInfoMenu>(map.transform), i)).ToArray();
		map.PriceMapGold = 50; map.PriceSilverToken = 20; map.PriceGoldToken = 2;
		foreach (var pay in new[] { map.SilverPayPassanger, map.GoldPayPassanger }) pay.AddComponent<TweenScale>();
		var prizes = Part<LvlUpController>(root.transform);
		prizes.view = levelUp = Part<LvlUpView>(root.transform);
		prizes.model = ScriptableObject.CreateInstance<LvlUpModel>();
		var gold = Part<PrizeGold>(null);
		var silver = Part<PrizeSilver>(null);
		Host.MakePrefab(gold.gameObject);
		Host.MakePrefab(silver.gameObject);
		for (int i = 0; i < 60; i++)
		{
			var level = new LvlUpModel.LvlPrizes();
			level.prizes.Add(new LvlUpModel.LvlPrizes.Prize { prize = gold, count = i });
			level.prizes.Add(new LvlUpModel.LvlPrizes.Prize { prize = silver, count = 10 * i });
			prizes.model.lvlPrizes.Add(level);
		}
		extra(root.transform);
		spawner.gameObject.AddComponent<TrainModelSpawner>().PointSpawn = spawner.transform;
		root.SetActive(true);
	}

	static LineInfoMenu Line(LineInfoMenu line, int i)
	{
		line.TargetLevel = new[] { 0, 2, 4, 6, 9, 12 }[i];
		line.NameLineKey = "line" + i;
		line.NameStations = new[] { "st_a" + i, "st_b" + i, "st_c" + i };
		return line;
	}

	void Open()
	{
		Application.logMessageReceived += (message, stack, type) => log.Add(type == LogType.Log ? message : type + ": " + message);
		Host.SetScenes("start", "menu", "loadingAsset", "game0", "gameSolna", "tutorial");
		Host.SceneBuilders["menu"] = BuildMenu;
		SceneManager.LoadScene("menu");
		Host.RunSeconds(0.5f);
	}

	void NoErrors()
	{
		var errors = log.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).Distinct().ToList();
		Assert.True(errors.Count == 0, string.Join("\n", errors));
	}

	static Button ButtonOn(GameObject go, UnityEngine.Events.UnityAction handler)
	{
		var button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		button.onClick.AddListener(handler);
		return button;
	}

	static string Loading()
	{
		var loading = CustomLevelLoader.Instance.levelAsync;
		Host.StepUntil(() => loading.isDone, 10);
		return SceneManager.GetActiveScene().name;
	}

	void OpenMap()
	{
		PlayerPrefsHelper.SetBool("TutorialStarted", true);
		menu.PlayBtn();
		Host.RunSeconds(1.8f);
		menu.GoToMapSelect();
	}

	static Material Paint(GameObject train)
	{
		return (Material)typeof(TrainColor).GetField("ExteriorMaterial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(train.GetComponent<TrainColor>());
	}

	[Fact]
	public void PlayGoesThroughTrainsMapAndModeToTheLevelAndBackReturns()
	{
		PlayerPrefsHelper.SetBool("TutorialStarted", true);
		TrainSpawnManager.currentSpawner = TrainSpawnManager.currentPrefab = -1;
		Open();
		var play = ButtonOn(menu.StartBtns[0], menu.PlayBtn);
		var next = ButtonOn(menu.NextButton, menu.GoToMapSelect);
		var back = ButtonOn(new GameObject("Back"), menu.BackBtn);

		play.onClick.Invoke();
		Host.RunSeconds(1.8f);
		Assert.True(menu.TrainsUI.activeSelf && menu.NextButton.activeSelf);
		Assert.False(menu.StartBtns[0].activeSelf);
		back.onClick.Invoke();
		Assert.Equal(MenuController.statusMenu.main, menu.StatusMenu);
		Assert.True(menu.StartBtns[0].activeSelf);
		Assert.False(menu.NextButton.activeSelf);

		play.onClick.Invoke();
		Host.RunSeconds(1.8f);
		next.onClick.Invoke();
		Assert.True(menu.MapsContainer.activeSelf);
		Assert.Equal(MenuController.statusMenu.selectMap, menu.StatusMenu);
		ButtonOn(map.AccessButton, menu.OpenSelectMode).onClick.Invoke();
		Assert.True(menu.SelectWindow.activeSelf);
		ButtonOn(menu.SelectWindow, menu.SelectMode).onClick.Invoke();

		Assert.Equal("game0", Loading());
		Assert.False(menu);
		Assert.Same(music.GameClip, music.GetComponent<AudioSource>().clip);
		Assert.Equal(new[] { 0, 0 }, new[] { TrainSpawnManager.currentSpawner, TrainSpawnManager.currentPrefab });
		Assert.Equal("81-717.2M", Stats.GetGameTrain());
		NoErrors();
	}

	[Fact]
	public void TheFirstLaunchGoesToTheTutorial()
	{
		Open();
		menu.PlayBtn();
		Assert.Equal("tutorial", Loading());
	}

	[Fact]
	public void ChoosingTheNextTrainShowsItsNameStatsAndLogoAndStartingSavesIt()
	{
		Stats.BuyTrain(Names[1]);
		TrainUISpawner.Instance = null;
		extra = root => new GameObject("ItemBeforeList").AddComponent<uiMenuTrain>();
		Open();
		ButtonOn(new GameObject("Next"), spawner.NextTrain).onClick.Invoke();
		Host.RunSeconds(1.1f);

		var info = InfoTrainsData.Instance;
		Assert.Equal(Names[1], info.NameUI.text);
		Assert.StartsWith("82 ", info.SpeedUI.text);
		Assert.Equal(82f / 120f, TrainStatistic.Instance.trainStat[1].fillAmount, 3);
		Assert.Same(logos.IcnTrains[1], logos.MainIcn.sprite);
		Assert.True(TrainModelSpawner.Instance.MenuTrains[1].activeSelf);
		Assert.False(TrainModelSpawner.Instance.MenuTrains[0].activeSelf);
		Assert.True(trains.NextButton.activeSelf);

		ButtonOn(trains.NextButton, menu.GoToMapSelect).onClick.Invoke();
		ButtonOn(map.AccessButton, map.StartGame).onClick.Invoke();
		Assert.Equal("loadingAsset", Loading());
		Assert.Equal(Names[1], Stats.GetGameTrain());
		Assert.Equal(1, TrainSpawnManager.currentPrefab);
		NoErrors();
	}

	[Fact]
	public void BuyingATrainForSilverTakesThePriceAndUnlocksIt()
	{
		Stats.Silver = 500;
		Open();
		spawner.NextTrain();
		Assert.True(trains.BuyLevelTrain.activeSelf);
		Assert.False(trains.NextButton.activeSelf);
		Assert.Equal("200", trains.PriceSilver.text);

		ButtonOn(trains.BuyLevelTrain, shop.tryPaySilver).onClick.Invoke();

		Assert.Equal(300, Stats.Silver);
		Assert.True(Stats.IsTrainBuyed(Names[1]));
		Assert.True(trains.NextButton.activeSelf);
		Assert.False(trains.BuyLevelTrain.activeSelf);
		Assert.True(paintView.openColorButton.interactable);
		Host.RunSeconds(2.1f);
		Assert.Equal("300", shop.SilverUI[0].text);
		NoErrors();
	}

	[Fact]
	public void WithTooFewCoinsNothingIsTakenAndALevelLockHoldsBelowItsLevel()
	{
		Stats.Silver = 50;
		Stats.Gold = 5;
		Open();
		spawner.NextTrain();
		shop.tryPaySilver();
		Host.Step();
		Assert.True(shop.SilverBtn.color.g < 0.2f);
		shop.tryPayGold();
		Assert.True(menu.Shop.activeSelf);
		Assert.Equal(50, Stats.Silver);
		Assert.Equal(5, Stats.Gold);
		Assert.False(Stats.IsTrainBuyed(Names[1]));

		spawner.NextTrain();
		Assert.True(trains.LockButton.activeSelf && trains.WindowLock.activeSelf);
		Assert.False(trains.BuyLevelTrain.activeSelf || trains.NextButton.activeSelf);
		Assert.Equal("Opens at level 5", trains.WindowTextLockLevel.text);
		Stats.Level = 3;
		profile.UpdateInformation();
		EventAgregator.Invoke("UpdatePrices");
		Assert.True(trains.LockButton.activeSelf);
		Stats.Level = 4;
		profile.UpdateInformation();
		EventAgregator.Invoke("UpdatePrices");
		Assert.True(trains.BuyLevelTrain.activeSelf);
		Assert.False(trains.LockButton.activeSelf);
	}

	[Fact]
	public void ALineBelowThePlayersLevelStaysLockedAndStartLoadsTheChosenLine()
	{
		Stats.Level = 2;
		Open();
		OpenMap();
		var next = ButtonOn(new GameObject("NextLine"), map.NextMap);

		next.onClick.Invoke();
		Assert.True(map.AccessButton.activeSelf);
		Assert.False(map.LockContent.activeSelf);
		next.onClick.Invoke();
		Assert.False(map.AccessButton.activeSelf);
		Assert.True(map.LockContent.activeSelf);
		Assert.Equal("Opens at level 5", map.LockText.text);
		Assert.True(map.ActiveLines[0].activeSelf);
		Assert.False(map.ActiveLines[1].activeSelf);

		ButtonOn(new GameObject("PrevLine"), map.PrevMap).onClick.Invoke();
		ButtonOn(map.AccessButton, map.StartGame).onClick.Invoke();
		Assert.Equal("loadingAsset", Loading());
		Assert.Equal("game1", Stats.LevelAsset);
		Assert.Equal(1, TrainSpawnManager.currentSpawner);
		NoErrors();
	}

	[Fact]
	public void ThePaidLineIsBoughtWithGoldOnceAndPassengerModeTakesItsToken()
	{
		Stats.Level = 9;
		Stats.Gold = 60;
		Stats.Silver = 30;
		Open();
		OpenMap();
		map.ManualSelect(4);
		Assert.True(map.BuyRoutePanel.activeSelf);
		Assert.False(map.AccessContainer.activeSelf);

		ButtonOn(map.BuyRoutePanel, map.BuyGold).onClick.Invoke();
		Assert.Equal(10, Stats.Gold);
		Assert.True(map.AccessContainer.activeSelf);
		map.ManualSelect(3);
		map.ManualSelect(4);
		Assert.False(map.BuyRoutePanel.activeSelf);
		Assert.True(PlayerPrefsHelper.GetBool("PaidMap_game4"));

		map.SetLineStations();
		map.SelectStationPassenger(true);
		Assert.Equal(1, PlayerPrefsHelper.GetInt("SpawnStationPass"));
		var token = ButtonOn(map.SilverPayPassanger, map.TryPaidSilverPassanger);
		token.onClick.Invoke();
		Assert.Equal(10, Stats.Silver);
		Assert.Equal(1, Stats.CharacterMode);
		Assert.True(map.PreGameAnimation.activeSelf);
		token.onClick.Invoke();
		Assert.Equal(10, Stats.Silver);
		NoErrors();
	}

	[Fact]
	public void ExperiencePastALevelRaisesItAndGrantsThatLevelsPrizesOnce()
	{
		Stats.Level = 1;
		Stats.Exp = 190;
		Stats.Gold = 15;
		Open();

		profile.ResultReward();

		Assert.Equal(2, Stats.Level);
		Assert.Equal("3", profile.MainLevel.text);
		Assert.True(levelUp.Window.activeSelf);
		Assert.Equal("2", levelUp.FromLevel.text);
		Assert.Equal("3", levelUp.ToLevel.text);
		Assert.Equal(17, Stats.Gold);
		Assert.Equal(20, Stats.Silver);

		profile.ResultReward();
		Assert.Equal(2, Stats.Level);
		Assert.Equal(17, Stats.Gold);
		Assert.Equal(20, Stats.Silver);

		Stats.Exp = 280;
		profile.ResultReward();
		Assert.Equal("4", levelUp.ToLevel.text);
		Assert.Equal(20, Stats.Gold);
		Assert.Equal(50, Stats.Silver);
		NoErrors();
	}

	[Fact]
	public void AColourBoughtForGoldIsAppliedPaidOnceAndKeptInItsSlot()
	{
		Stats.Gold = 40;
		Open();
		var train = TrainModelSpawner.Instance.MenuTrains[0];
		ButtonOn(paintView.openColorButton.gameObject, paint.ActivateView).onClick.Invoke();
		Assert.True(paintView.paintPanel.activeSelf);
		Assert.False(menu.TrainPanel.activeSelf);

		paintView.slotButtons[2].onClick.Invoke();
		paintView.colorPicker.hue.value = 0.6f;
		Color picked = paintView.colorPicker.Color;
		Assert.Equal(picked, Paint(train).GetColor("_C1"));
		Assert.True(paintView.saveButton.gameObject.activeSelf);
		paintView.saveButton.onClick.Invoke();

		Assert.Equal(25, Stats.Gold);
		Assert.False(paintView.saveButton.gameObject.activeSelf);
		Assert.Equal(2, Stats.GetColorTrain(Names[0]));
		paintView.slotButtons[0].onClick.Invoke();
		Assert.NotEqual(picked, Paint(train).GetColor("_C1"));
		paintView.slotButtons[2].onClick.Invoke();
		Assert.Equal(picked, Paint(train).GetColor("_C1"));
		Assert.Equal(25, Stats.Gold);
		NoErrors();
	}

	[Fact]
	public void PaintWithTooLittleGoldTakesNothingAndOpensTheShop()
	{
		Stats.Gold = 10;
		Open();
		paint.ActivateView();
		paintView.colorPicker.hue.value = 0.3f;
		paintView.saveButton.onClick.Invoke();
		Assert.Equal(10, Stats.Gold);
		Assert.True(menu.Shop.activeSelf);
		Assert.False(paint.isActive || paintView.paintPanel.activeSelf);
		Assert.True(menu.TrainPanel.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AWornTrainIsRepairedOnTheTimerAndCanBeDrivenAgain()
	{
		Stats.SetDamageTrain(Names[0], 45);
		Stats.SetSpeedTrain(Names[0]);
		Open();
		Assert.True(trains.RepairFull.activeSelf);
		Assert.False(trains.NextButton.activeSelf);

		ButtonOn(trains.RepairFull, repair.StartRepair).onClick.Invoke();
		Host.Step();
		Assert.True(trains.WindowRepair.activeSelf);
		Assert.False(trains.RepairFull.activeSelf);
		Assert.Matches("^(01:00:00|00:59:5[0-9])$", repair.TimerText.text);

		PlayerPrefsHelper.SetString("repairEnd" + Names[0], DateTime.Now.AddSeconds(-1).Ticks.ToString());
		Host.RunSeconds(1.1f);
		Assert.Equal(0f, Stats.GetDamageTrain(Names[0]));
		Assert.False(Stats.RepairProccess(Names[0]));
		Assert.Equal(80f, Stats.GetSpeedTrain(Names[0]));
		Assert.True(trains.NextButton.activeSelf);
		Assert.False(trains.WindowRepair.activeSelf);
		NoErrors();
	}

	[Fact]
	public void RepairForGoldIsInstantAndWithTooLittleGoldOpensTheShop()
	{
		Stats.SetDamageTrain(Names[0], 45);
		Stats.Gold = 5;
		Open();
		var fix = ButtonOn(trains.RepairFull, repair.RepairGold);
		fix.onClick.Invoke();
		Assert.Equal(5, Stats.Gold);
		Assert.True(menu.Shop.activeSelf);
		Assert.True(trains.RepairFull.activeSelf);

		Stats.Gold = 25;
		fix.onClick.Invoke();
		Assert.Equal(15, Stats.Gold);
		Assert.Equal(0f, Stats.GetDamageTrain(Names[0]));
		Assert.True(trains.NextButton.activeSelf);
		NoErrors();
	}

	[Fact]
	public void TheProfileShowsWhatTheGameSavedKeepsTheNameAndSharesAScreenshot()
	{
		Stats.Trips = 12;
		Stats.Passangers = 340;
		Stats.Tickets = 3;
		var week = new GameObject("Graphs").AddComponent<DataGraphManager>();
		week.SetToday("DayTrips", 4);
		week.SetToday("DayTrips", 2);
		GameObject page = null;
		RepostManager repost = null;
		InputName input = null;
		extra = root =>
		{
			page = new GameObject("GraphPage");
			page.transform.SetParent(profile.InfoWindow.transform, false);
			page.SetActive(false);
			var graphs = Part<GraphsManager>(page.transform);
			graphs.Sliders = Enumerable.Range(0, 7).Select(day => { var item = Part<ItemData>(page.transform); item.Day = day; return item.gameObject; }).ToArray();
			repost = Part<RepostManager>(page.transform);
			repost.InputTrips = graphs.Sliders.Select(item => item.GetComponent<ItemData>().SliderData).Take(6).ToArray();
			var share = Part<ShareActivator>(page.transform);
			share.Window = page;
			Part<CursorAnimate>(page.transform);
			input = Part<InputName>(profile.InfoWindow.transform);
		};
		Open();

		ButtonOn(profile.LevelTop, profile.OpenInfo).onClick.Invoke();
		Host.RunSeconds(2.1f);
		Assert.Equal(new[] { "12", "340", "3" }, new[] { profile.Trips.text, profile.Passengers.text, profile.Tickets.text });
		page.SetActive(true);
		Host.RunSeconds(1.1f);
		var today = page.GetComponentsInChildren<ItemData>()[0];
		Assert.Equal("6", today.HandleData.text);
		Assert.Equal(1f, today.SliderData.value, 3);
		Assert.Equal(DateTime.Today.ToString("dd.MM"), GraphsManager.Instance.Dates[0].text);

		Assert.True(repost.RepostBtn.activeSelf);
		ButtonOn(repost.RepostBtn, repost.SetData).onClick.Invoke();
		Host.RunSeconds(1.1f);
		Assert.Contains("12", repost.TotalTrips.text);
		Assert.Equal(1f, repost.RepostTrips[0].value, 3);
		Assert.Contains("[Share] screenshot taken " + Screen.width + "x" + Screen.height, log);
		Assert.Contains("[Share] share screenshot opened", log);

		input.inputName.text = "Driver";
		ButtonOn(input.gameObject, input.SetInfo).onClick.Invoke();
		Assert.Equal("Driver", PlayerPrefsHelper.GetString("namePlayer"));
		Assert.Equal("Driver", profile.user.name);
		NoErrors();
	}

	[Fact]
	public void TheWeeklyGraphMovesOnWithTheDays()
	{
		var week = new GameObject("Graphs").AddComponent<DataGraphManager>();
		Func<int, string> daysAgo = days => DateTime.Today.AddDays(-days).ToString();
		Func<float[]> bars = () => Enumerable.Range(0, 7).Select(day => Stats.GetDayGraph("DayTrips", day)).ToArray();
		week.SetToday("DayTrips", 3);
		PlayerPrefsHelper.SetString("LASTGRAPHDAY", daysAgo(1));
		PlayerPrefsHelper.SetString("FIRSTGRAPHDAY", daysAgo(1));
		week.SetToday("DayTrips", 5);
		Assert.Equal(new float[] { 3, 5, 0, 0, 0, 0, 0 }, bars());

		PlayerPrefsHelper.SetString("LASTGRAPHDAY", daysAgo(8));
		PlayerPrefsHelper.SetString("FIRSTGRAPHDAY", daysAgo(9));
		week.SetToday("DayTrips", 2);
		week.SetToday("DayTrips", 1);
		Assert.Equal(new float[] { 0, 0, 0, 0, 0, 0, 3 }, bars());
		Assert.Equal(DateTime.Today.AddDays(-6), DateTime.Parse(PlayerPrefsHelper.GetString("FIRSTGRAPHDAY")));

		// The graph page reset after 13 days away, or never opened before, keeps today as the first day.
		foreach (string first in new[] { daysAgo(13), null })
		{
			if (first == null) PlayerPrefsHelper.DeleteKey("FIRSTGRAPHDAY"); else PlayerPrefsHelper.SetString("FIRSTGRAPHDAY", first);
			new GameObject("GraphPage").AddComponent<GraphsManager>().Dates = new Text[0];
			Host.Step();
			Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefsHelper.GetString("FIRSTGRAPHDAY")).Date);
		}
	}

	public class SwipeLog : MonoBehaviour
	{
		public string Got = "";
		void Up() { Got += "U"; }
		void Down() { Got += "D"; }
		void Right() { Got += "R"; }
		void Left() { Got += "L"; }
	}

	[Fact]
	public void SwipesUpAndDownRunTheirOwnCallbacks()
	{
		var swipe = new GameObject("Swipe").AddComponent<SwipeUI>();
		swipe.LenghtSwipe = 50;
		var got = swipe.gameObject.AddComponent<SwipeLog>();
		swipe.onFinishedUp.Add(new EventDelegate(got, "Up"));
		swipe.onFinishedDown.Add(new EventDelegate(got, "Down"));
		swipe.onFinishedRight.Add(new EventDelegate(got, "Right"));
		swipe.onFinishedLeft.Add(new EventDelegate(got, "Left"));
		foreach (var (from, to) in new[] { (100, 0), (0, 100) })
		{
			swipe.OnPointerDown(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, from) });
			swipe.OnPointerUp(new UnityEngine.EventSystems.PointerEventData(null) { position = new Vector2(0, to) });
		}
		Assert.Equal("UD", got.Got);
	}

	[Fact]
	public void TheColourPanelFollowsTheTrainAfterItsScreenIsHiddenAndShownAgain()
	{
		var go = new GameObject("Colors");
		go.SetActive(false);
		var colors = go.AddComponent<ColorManager>();
		colors.ColorParticle = new GameObject("Dust", typeof(ParticleSystem));
		colors.ColorContainer = new GameObject("Container");
		go.SetActive(true);
		go.SetActive(false);
		go.SetActive(true);

		EventAgregator.Invoke("NoneColored");
		Assert.False(colors.ColorContainer.activeSelf);
		EventAgregator.Invoke("ColoredActive");
		Assert.True(colors.ColorContainer.activeSelf);
	}

	[Fact]
	public void OnIOSThePlatformCheckerRunsOnlyTheIOSEvents()
	{
		string ran = "";
		Application.platform = RuntimePlatform.IPhonePlayer;
		var go = new GameObject("Platform");
		go.SetActive(false);
		var checker = go.AddComponent<PlatformChecker>();
		foreach (var name in new[] { "androidEvents", "iosEvents" })
			((UnityEngine.Events.UnityEvent)typeof(PlatformChecker).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(checker)).AddListener(() => ran += name);
		go.SetActive(true);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Assert.Equal("iosEvents", ran);
	}
}

// The scenes of the build, as the game's code loads them by name, and the objects each one holds:
// the engine's scene files are not written, so the start builds them from the game's own classes.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static readonly string[] BuildList = { "start", "menu", "loadingAsset", "game", "game0", "game1", "game2", "game3", "game4", "gameSolna", "tutorial" };

	public static void Register()
	{
		Host.SceneBuilders["start"] = BuildStart;
		Host.SceneBuilders["menu"] = BuildMenu;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent, false);
		return go.AddComponent<T>();
	}

	/// <summary>The first scene: the managers kept across scenes and the loading screen.</summary>
	public static void BuildStart()
	{
		Add<Camera>("Main Camera").tag = "MainCamera";
		BuildStore();
		Add<InAppSubway>("InAppSubway");
		Add<SoundPlayer>("SoundPlayer");
		Add<AchivementController>("AchivementController");
		Add<NYMusic>("NYMusic");
		Add<DataGraphManager>("DataGraphManager");
		Add<SoundsAdsController>("SoundsAdsController");
		BuildLoadingScreen();
	}

	/// <summary>The store with the items whose ids the game's code names (the store stand-in answers unpaid).</summary>
	public static PELLATORStoreManager BuildStore()
	{
		var go = new GameObject("PELLATORStoreManager");
		go.SetActive(false);
		var store = go.AddComponent<PELLATORStoreManager>();
		store.consumables = new[] { Item<PELLATORItemConsumable>("pack0"), Item<PELLATORItemConsumable>("pack1"), Item<PELLATORItemConsumable>("pack2") };
		store.nonconsumables = new[] { Item<PELLATORItemNonconsumable>("noads"), Item<PELLATORItemNonconsumable>("vip"), Item<PELLATORItemNonconsumable>("AllTrainsPack"), Item<PELLATORItemNonconsumable>("UltimatePack") };
		store.subscriptions = new PELLATORItemSubscription[0];
		go.SetActive(true);
		return store;
	}

	static T Item<T>(string id) where T : PELLATORItemBase, new()
	{
		return new T { id = id, idGooglePlay = id, idIOS = id, idAmazon = id, idOSX = id, idTVOS = id, idWindowsStore = id };
	}

	/// <summary>The loading screen: the bar that lets the next scene activate, with its widgets.</summary>
	public static LoadProgressBar BuildLoadingScreen()
	{
		var canvas = new GameObject("LoadCanvas");
		canvas.SetActive(false);
		var bar = canvas.AddComponent<LoadProgressBar>();
		bar.Timer = Add<Text>("Timer", canvas.transform);
		bar.loadIm = Add<Image>("LoadBar", canvas.transform);
		bar.loadIm.fillAmount = 0f;
		bar.Clock = Add<Image>("Clock", canvas.transform);
		bar.Girl = Add<Image>("Girl", canvas.transform);
		bar.StartScreen = Add<Image>("StartScreen", canvas.transform);
		bar.StartScreen.gameObject.AddComponent<ScreenStart>().duration = 1f;
		bar.startScreen = bar.StartScreen.gameObject;
		bar.TapContinue = new GameObject("TapContinue");
		bar.ProgressBar = bar.loadIm.gameObject;
		Add<Text>("Loading", canvas.transform).gameObject.AddComponent<NULoadingLabel>();
		Add<NURotator>("Wheel", canvas.transform);
		Add<LoadingIndicator>("Indicator", canvas.transform);
		Add<Image>("Infinite", canvas.transform).gameObject.AddComponent<InfiniteBar>();
		var facts = Add<SubwayFactsUI>("Facts", canvas.transform);
		facts.Main = Add<Text>("Main", facts.transform);
		facts.Fact = Add<Text>("Fact", facts.transform);
		facts.durationLerp = 1f;
		var back = Add<LoadImage>("Background", canvas.transform);
		back.Backs = new[] { Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero) };
		back.CurBack = back.gameObject.AddComponent<Image>();
		canvas.SetActive(true);
		return bar;
	}

	/// <summary>The menu scene: its loading screen, and the connect step that closes it and checks the daily bonus.</summary>
	public static void BuildMenu()
	{
		Add<Camera>("Main Camera").tag = "MainCamera";
		Add<GetTime>("GetTime");
		var missions = new GameObject("GameMissions");
		missions.SetActive(false);
		missions.AddComponent<GameMissions>();
		var tasks = new BaseTask[] { Add<HornTask>("Horn", missions.transform), Add<MoreTripsTask>("Trips", missions.transform), Add<PassangersTask>("Passengers", missions.transform), Add<NoneTicketsTask>("NoTickets", missions.transform), Add<MicrophoneTask>("Microphone", missions.transform), Add<SelectLineTask>("Line", missions.transform), Add<SelectTrainTask>("Train", missions.transform) };
		for (int i = 0; i < tasks.Length; i++)
		{
			tasks[i].id = i;
			tasks[i].Description = "mission" + i;
			tasks[i].Gold = 10;
			tasks[i].from = 1;
			tasks[i].to = 3;
		}
		missions.SetActive(true);
		var scroll = Add<TaskScrollSpawner>("TaskScroll");
		scroll.Target = scroll.gameObject;
		scroll.TaskPrefab = new GameObject("TaskItem");
		var item = scroll.TaskPrefab.AddComponent<itemInterfaceTask>();
		item.Gold = Add<Text>("Gold", item.transform);
		item.Descrtiption = Add<Text>("Description", item.transform);
		item.TaskDone = new GameObject("Done");
		item.TaskDone.transform.SetParent(item.transform);
		Host.MakePrefab(scroll.TaskPrefab);
		var spawner = Add<MenuTaskSpawner>("Missions");
		spawner.MaxTasksPerDay = 3;
		spawner.NumTasks = Add<Text>("NumTasks", spawner.transform);

		var connect = new GameObject("ConnectManager");
		connect.SetActive(false);
		var daily = Add<DailyBonusManager>("DailyBonus");
		daily.gt = GetTime.Instance;
		daily.Missions = spawner;
		daily.MissionsWindow = new GameObject("MissionsWindow");
		daily.MissionsWindow.SetActive(false);
		var manager = connect.AddComponent<ConnectManager>();
		manager.LoadScreen = BuildLoadingScreen().gameObject;
		manager.db = daily;
		connect.SetActive(true);
	}
}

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
		Add<SoundPlayer>("SoundPlayer");
		Add<AchivementController>("AchivementController");
		Add<NYMusic>("NYMusic");
		Add<DataGraphManager>("DataGraphManager");
		Add<SoundsAdsController>("SoundsAdsController");
		BuildLoadingScreen();
	}

	/// <summary>The loading screen: the bar that lets the next scene activate, with its widgets.</summary>
	public static LoadProgressBar BuildLoadingScreen()
	{
		var canvas = new GameObject("LoadCanvas");
		canvas.SetActive(false);
		var bar = canvas.AddComponent<LoadProgressBar>();
		bar.Timer = Add<Text>("Timer", canvas.transform);
		bar.loadIm = Add<Image>("LoadBar", canvas.transform);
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

	/// <summary>The menu scene.</summary>
	public static void BuildMenu()
	{
		Add<Camera>("Main Camera").tag = "MainCamera";
	}
}

using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BundleTests : EngineTest
{
	GameObject errorWindow;
	Text errorCode;
	int popup = -1;

	public override void Dispose()
	{
		MapServer.Stop();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		base.Dispose();
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// The loading scene; the line's own scene comes only from its bundle.
	void Scenes(string serverAddress)
	{
		Host.SetScenes("menu", "loadingAsset");
		LoaderBundle.ServerAddress = serverAddress;
		Host.SceneBuilders["loadingAsset"] = () =>
		{
			new GameObject("BundleContainer").AddComponent<BundleContainer>();
			new GameObject("TcpClient").AddComponent<TcpClientEvent>().ShowUpdatingPopup.AddListener(n => popup = n);
			var ui = new GameObject("LoadingUI");
			ui.SetActive(false);
			var view = ui.AddComponent<InterfaceBundle>();
			errorWindow = new GameObject("ErrorWindow");
			errorWindow.SetActive(false);
			errorCode = new GameObject("ErrorCode").AddComponent<Text>();
			Set(view, "UsualLoad", new GameObject("UsualLoad"));
			Set(view, "DownloadObject", new GameObject("Download"));
			Set(view, "ErrorWindow", errorWindow);
			Set(view, "ErrorCode", errorCode);
			Set(view, "BarDownload", new GameObject("Bar").AddComponent<Image>());
			ui.SetActive(true);
			var loader = new GameObject("Loader");
			loader.SetActive(false);
			var bundle = loader.AddComponent<LoaderBundle>();
			Set(bundle, "AndroidVersionBundle", "1.0");
			Set(bundle, "iOSVersionBundle", "1.0");
			loader.SetActive(true);
		};
		Host.SceneBuilders["game2"] = () => new GameObject("UnloadAsset").AddComponent<UnloadAsset>();
		new GameObject("Trains").AddComponent<TrainsManagerInterface>().NameTrain = "81-717";
	}

	static void ChooseLine(string scene)
	{
		var line = new GameObject("Line").AddComponent<SimpleLineSelector>();
		Set(line, "nameScene", scene);
		line.SelectGame();
		SceneManager.LoadScene("loadingAsset");
	}

	static bool Wait(Func<bool> condition)
	{
		for (int i = 0; i < 1000 && !condition(); i++)
		{
			Host.Step();
			Thread.Sleep(5);
		}
		return condition();
	}

	[Fact]
	public void ADownloadableLineFetchesItsVersionAndBundleOpensItsSceneAndLeavingUnloadsIt()
	{
		Scenes(MapServer.Start(2, "game2"));
		ChooseLine("game2");

		Assert.True(Wait(() => SceneManager.GetActiveScene().name == "game2"));
		AssetBundle bundle = BundleContainer.Instance.AssetScene;
		Assert.True(bundle != null);
		Assert.Equal(5, popup);
		Assert.Equal(new[] { "/iOS/1.0/Version/CurrentVersion.txt", "/iOS/1.0/game2" }, MapServer.Requests);

		SceneManager.LoadScene("menu");
		Host.Step(2);
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.True(bundle == null);
	}

	[Fact]
	public void AServerVersionNoNewerThanTheStoredOneOpensTheLineFromItsDownload()
	{
		Scenes(MapServer.Start(1, "game2"));
		ChooseLine("game2");

		Assert.True(Wait(() => SceneManager.GetActiveScene().name == "game2"));
		Assert.Equal(0, popup);
		Assert.True(BundleContainer.Instance.AssetScene != null);
	}

	[Fact]
	public void WithTheServerDownOrOfflineNothingLoadsTheLoadingScreenSaysSoAndReturnsToTheMenu()
	{
		int exceptions = 0;
		Application.logMessageReceived += (message, stack, type) => exceptions += type == LogType.Exception ? 1 : 0;
		string address = MapServer.Start(2, "game2");
		MapServer.Stop();
		Scenes(address);
		ChooseLine("game2");
		Assert.True(Wait(() => popup == 0));
		Assert.True(Wait(() => errorWindow.activeSelf));
		Assert.Equal("loadingAsset", SceneManager.GetActiveScene().name);
		Assert.False(BundleContainer.Instance.AssetScene != null);

		Application.internetReachability = NetworkReachability.NotReachable;
		SceneManager.LoadScene("loadingAsset");
		Host.Step();
		Assert.True(Wait(() => errorWindow.activeSelf));
		Assert.Equal("Cannot connect to destination host", errorCode.text);
		Assert.Equal("loadingAsset", SceneManager.GetActiveScene().name);
		Host.RunSeconds(6);
		Assert.True(Host.StepUntil(() => SceneManager.GetActiveScene().name == "menu", 10));
		Assert.Equal(0, exceptions);
	}
}

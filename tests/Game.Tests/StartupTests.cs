using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartupTests : EngineTest
{
	const int Port = 8766;

	static void Start()
	{
		GetTime.Url = "http://127.0.0.1:" + Port + "/";
		Host.SetScenes(Scenes.BuildList);
		Scenes.Register();
		SceneManager.LoadScene("start");
		Host.Step();
		CustomLevelLoader.LoadLevel("menu");
	}

	[Fact]
	public void TheLoadingBarFillsThenTheMenuOpensAndTheConnectStepChecksTheDailyBonus()
	{
		TimeServer.Start(Port);
		try
		{
			PlayerPrefsHelper.SetBool("TutorialStarted", true);
			Start();
			var bar = Object.FindObjectOfType<LoadProgressBar>();
			Host.Step();
			Assert.True(bar.loadIm.fillAmount < 0.1f);
			Assert.Equal("start", SceneManager.GetActiveScene().name);

			Assert.True(Host.StepUntil(() => SceneManager.GetActiveScene().name == "menu", 1000));
			Assert.Equal(1f, bar.loadIm.fillAmount);
			Assert.False(bar);
			Assert.False(ConnectManager.Instance.LoadScreen.activeSelf);
			for (int i = 0; i < 500 && !PlayerPrefsHelper.HasKey("Today"); i++) { Host.Step(); Thread.Sleep(5); }
			Assert.Equal((int)(System.DateTime.UtcNow.Ticks / System.TimeSpan.TicksPerDay), PlayerPrefsHelper.GetInt("Today"));

			CustomLevelLoader.LoadLevel("loadingAsset");
			Assert.True(ConnectManager.Instance.LoadScreen.activeSelf);
			Assert.True(Host.StepUntil(() => SceneManager.GetActiveScene().name == "loadingAsset", 1000));
		}
		finally
		{
			TimeServer.Stop(Port);
		}
	}

	[Fact]
	public void TheFirstLaunchGoesToTheTutorial()
	{
		Start();

		Assert.True(Host.StepUntil(() => SceneManager.GetActiveScene().name == "tutorial", 2000));
		Assert.True(PlayerPrefsHelper.GetBool("TutorialStarted"));
	}
}

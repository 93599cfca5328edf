using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class AdsTests : EngineTest
{
	int shown;
	bool mutedWhileShown;

	public override void Dispose()
	{
		AMEvents.Ad.Interstitial.Impression -= Seen;
		StandardPurchasingModule.AnswerPaid = false;
		base.Dispose();
	}

	void Seen() { shown++; mutedWhileShown = AudioListener.pause; }

	class Scene
	{
		public NGameMenu menu;
		public EndGameNextButton hud;
		public AdsStation ads;
		public Button autopilot, play, removeAds;
	}

	static Button Btn(string name, UnityEngine.Events.UnityAction click)
	{
		var go = new GameObject(name);
		go.AddComponent<Image>();
		var button = go.AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}

	Scene Build()
	{
		var s = new Scene();
		new GameObject("SoundsAds").AddComponent<SoundsAdsController>();
		new GameObject("SoundPlayer").AddComponent<SoundPlayer>();
		var store = new GameObject("Store");
		store.SetActive(false);
		store.AddComponent<PELLATORStoreManager>().nonconsumables = new[] { new PELLATORItemNonconsumable { id = "noads", idGooglePlay = "noads" } };
		store.SetActive(true);
		new GameObject("InApp").AddComponent<InAppSubway>();
		s.menu = new GameObject("NGameMenu").AddComponent<NGameMenu>();
		s.hud = new GameObject("HUD").AddComponent<EndGameNextButton>();
		s.hud.GameCanvas = new GameObject("GameCanvas");
		s.hud.SkipBtn = new GameObject("Skip");
		s.hud.tutor = false;
		var train = new GameObject("Player");
		train.SetActive(false);
		train.AddComponent<TrainEngine>();
		train.AddComponent<MainTrain>().isPlayer = true;
		train.SetActive(true);
		var autopilot = new GameObject("AutopilotButton");
		autopilot.AddComponent<Image>();
		autopilot.AddComponent<Button>();
		s.autopilot = autopilot.GetComponent<Button>();
		s.autopilot.onClick.AddListener(autopilot.AddComponent<AutopilotBtn>().Click);
		s.play = Btn("Play", s.menu.OnPlayBackButton_Click);
		s.play.onClick.AddListener(s.hud.OnResume);
		var remover = new GameObject("RemoveAds");
		remover.SetActive(false);
		var hp = remover.AddComponent<HPRemove>();
		s.removeAds = Btn("RemoveAdsButton", hp.Remove);
		hp.RemoveBtn = s.removeAds.gameObject;
		hp.NoInet = new GameObject("NoInternet");
		remover.SetActive(true);
		var adsGo = new GameObject("Ads");
		adsGo.SetActive(false);
		s.ads = adsGo.AddComponent<AdsStation>();
		s.ads.NumberForAds = 3;
		s.ads.EndChooseWindow = new GameObject("EndChoose");
		s.ads.EndChooseWindow.SetActive(false);
		adsGo.SetActive(true);
		Host.Step(2);
		AMEvents.Ad.Interstitial.Impression += Seen;
		return s;
	}

	static void Station()
	{
		EventAgregator.Invoke("EnterStation");
		Host.Step();
	}

	[Fact]
	public void OnAutopilotAnAdShowsEveryThreeStationsMutedAndNoneAfterRemoveAdsIsBought()
	{
		var s = Build();
		s.autopilot.onClick.Invoke();
		Station();
		Station();
		Assert.Equal(0, shown);
		Assert.Equal(NGameMenu.NGameMenuState.Game, s.menu.State);

		Station();
		Assert.Equal(1, shown);
		Assert.True(mutedWhileShown);
		Assert.False(AudioListener.pause);
		Assert.Equal(NGameMenu.NGameMenuState.Pause, s.menu.State);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(s.hud.GameCanvas.activeSelf);
		s.play.onClick.Invoke();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.hud.GameCanvas.activeSelf);

		StandardPurchasingModule.AnswerPaid = true;
		s.removeAds.onClick.Invoke();
		Host.RunSeconds(1);
		Assert.False(s.removeAds.gameObject.activeSelf);
		for (int i = 0; i < 6; i++) Station();
		Assert.Equal(1, shown);
		Assert.Equal(NGameMenu.NGameMenuState.Game, s.menu.State);
	}

	[Fact]
	public void ClosingAManualAdPausesAnUnfinishedLevel()
	{
		var s = Build();
		new GameObject("Game").AddComponent<GameController>();
		new GameObject("Banner").AddComponent<BannerManual>().ShowBanner();
		Assert.Equal(NGameMenu.NGameMenuState.Pause, s.menu.State);
	}

	[Fact]
	public void ManualStationsCountButShowNothingAnEndWindowHoldsTheAdAndADeclinedPurchaseKeepsAds()
	{
		var s = Build();
		for (int i = 0; i < 3; i++) Station();
		Assert.Equal(0, shown);

		s.ads.EndChooseWindow.SetActive(true);
		s.autopilot.onClick.Invoke();
		Station();
		Assert.Equal(0, shown);

		s.ads.EndChooseWindow.SetActive(false);
		s.removeAds.onClick.Invoke();
		Station();
		Assert.Equal(1, shown);
		Assert.Equal(0, s.ads.CountEnterStation);
	}
}

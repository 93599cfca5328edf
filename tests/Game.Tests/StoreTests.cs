using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AMEvents;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest
{
	readonly List<string> log = new List<string>();

	public StoreTests()
	{
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
		Object.DontDestroyOnLoad(new GameObject("SoundPlayer").AddComponent<SoundPlayer>().gameObject);
	}

	public override void Dispose()
	{
		StandardPurchasingModule.AnswerPaid = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		base.Dispose();
	}

	static T Part<T>(string name, System.Action<T> setup = null) where T : Component { return StationTests.Part(name, setup); }

	static Button Btn(string name, UnityEngine.Events.UnityAction click)
	{
		var button = new GameObject(name).AddComponent<Button>();
		button.onClick.AddListener(click);
		return button;
	}

	static GameObject Go(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	// The store kept across scenes: three gold packs, then no-ads (first), VIP, the train packs and a train.
	static PELLATORStoreManager Store()
	{
		PELLATORItemNonconsumable Item(string id) { return new PELLATORItemNonconsumable { id = id, idGooglePlay = id }; }
		var store = Part<PELLATORStoreManager>("Store", m =>
		{
			m.consumables = new[] { "pack0", "pack1", "pack2" }.Select(id => new PELLATORItemConsumable { id = id, idGooglePlay = id }).ToArray();
			m.nonconsumables = new[] { Item("noads"), Item("vip"), Item("AllTrainsPack"), Item("UltimatePack"), Item("train5") };
		});
		new GameObject("InApp").AddComponent<InAppSubway>();
		return store;
	}

	static ShopSubway Shop()
	{
		Part<HelperAlarm>("Alarm");
		return Part<ShopSubway>("Shop", s =>
		{
			s.Pack1 = 100; s.Pack2 = 300; s.Pack3 = 1000;
			s.GoldUI = new[] { Go("Gold").AddComponent<Text>() };
			s.NoInternet = new[] { Go("NoInternet", false) };
			s.VipActive = new[] { Go("VipOn", false) };
			s.VipBlocking = new[] { Go("VipOff") };
		});
	}

	static Text Price(string id)
	{
		var label = Go(id + "Price").AddComponent<Text>();
		Part<PriceInApp>(id + "PriceInApp", p =>
		{
			typeof(PriceInApp).GetField("price", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, label);
			typeof(PriceInApp).GetField("idInApp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, id);
		});
		return label;
	}

	[Fact]
	public void UnpaidPurchasesGrantNothingAndPaidOnesGrantTheirItemOnceAtTheStorePrices()
	{
		var store = Store();
		var shop = Shop();
		var promo = Part<ItemPromo>("TrainsPackPromo", p => p.IdInApp = "AllTrainsPack");
		promo.WindowPromo.SetActive(true);
		var train = Part<TrainInAppLocker>("Train5", l => { l.idInApp = "train5"; l.inPackTrains = true; });
		var packPrice = Price("pack1");
		var pack = Btn("Pack300", () => shop.BuyPack(1));
		var noAds = Btn("NoAds", shop.NoAds);
		var vip = Btn("Vip", shop.TryBuyVIP);
		var trainsPack = Btn("TrainsPack", promo.TryBuy);
		var restore = Btn("Restore", shop.Restore);
		Host.Step(2);
		Assert.True(store.inited);
		Assert.Equal("$0.99", packPrice.text);
		Assert.True(train.Lock.activeSelf);
		Assert.Equal("$2.99", train.Price.text);

		int gold = Stats.Gold;
		foreach (var b in new[] { pack, noAds, vip, trainsPack }) b.onClick.Invoke();
		Assert.Equal(gold, Stats.Gold);
		Assert.DoesNotContain(store.nonconsumables, i => i.bought);
		Assert.False(Ad.Banner.IsAdDisabled());
		Assert.False(shop.ThanksWindow.activeSelf);
		Assert.True(promo.WindowPromo.activeSelf);
		Assert.True(shop.RestoreBtn.activeSelf);
		Assert.Equal(2, log.Count(l => l == "[Analytics] FailInAppBuy"));

		StandardPurchasingModule.AnswerPaid = true;
		pack.onClick.Invoke();
		Assert.Equal(gold + 300, Stats.Gold);
		Assert.True(shop.ThanksWindow.activeSelf);
		vip.onClick.Invoke();
		vip.onClick.Invoke();
		noAds.onClick.Invoke();
		trainsPack.onClick.Invoke();
		Host.RunSeconds(1.1f);
		Assert.Single(log, l => l == "[IAP] purchase of vip paid");
		Assert.True(store.FindItemByID("vip").bought && shop.VipActive[0].activeSelf && !shop.VipBlocking[0].activeSelf);
		Assert.True(store.FindItemByID("noads").bought && Ad.Banner.IsAdDisabled());
		Assert.False(promo.WindowPromo.activeSelf);
		Assert.True(train.Access.activeSelf && !train.Lock.activeSelf);
		Assert.Equal(gold + 300, Stats.Gold);

		shop.ThanksWindow.SetActive(false);
		restore.onClick.Invoke();
		Assert.True(shop.kostyl && InAppSubway.Instance.BlockWindow);
		Host.Step(2);
		Assert.False(shop.kostyl || InAppSubway.Instance.BlockWindow);
		Assert.True(store.FindItemByID("vip").bought && store.FindItemByID("AllTrainsPack").bought && Ad.Banner.IsAdDisabled());
		Assert.Equal(gold + 300, Stats.Gold);
		Assert.False(shop.ThanksWindow.activeSelf);
	}

	[Fact]
	public void OfflineTheStoreIsNotReadyPricesHideAndAPurchaseOnlyRaisesTheAlarm()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		StandardPurchasingModule.AnswerPaid = true;
		var store = Store();
		var shop = Shop();
		var train = Part<TrainInAppLocker>("Train5", l => l.idInApp = "train5");
		var packPrice = Price("pack1");
		Host.Step(2);
		Assert.False(store.inited);
		Assert.True(shop.NoInternet[0].activeSelf);
		Assert.False(packPrice.enabled);
		Assert.True(train.Lock.activeSelf && train.NoInet.activeSelf && !train.PriceObj.activeSelf);

		int gold = Stats.Gold;
		Btn("Pack300", () => shop.BuyPack(1)).onClick.Invoke();
		Assert.True(HelperAlarm.Instance.AlarmWindow.activeSelf);
		Host.RunSeconds(2.5f);
		Assert.False(HelperAlarm.Instance.AlarmWindow.activeSelf);
		Btn("Restore", shop.Restore).onClick.Invoke();
		Assert.True(HelperAlarm.Instance.AlarmWindow.activeSelf);
		Assert.False(shop.kostyl);
		Assert.Equal(gold, Stats.Gold);
	}

	class Trip
	{
		public GameController game;
		public UITickets tickets;
		public UICoinCounter results;
		public VipLine line;
		public Button watchVideo, buyVip;
	}

	// A driving scene's parts that VIP touches: fines, the end screen with its VIP offer, and the line's VIP branch.
	static Trip BuildTrip()
	{
		var t = new Trip();
		new GameObject("Menu").AddComponent<NGameMenu>();
		Part<EndGameNextButton>("Hud", h => h.tutor = false);
		t.game = Part<GameController>("Game", g => g.maxTickets = 3);
		Part<FailContainer>("Fails");
		Part<VipManager>("Vip");
		t.tickets = Part<UITickets>("Tickets");
		t.results = Part<UICoinCounter>("Results");
		var video = new GameObject("Video");
		video.transform.SetParent(t.results.RewardContainer.transform);
		video.AddComponent<Button>();
		t.results.rewardTickets = video.AddComponent<RewardGameplay>();
		t.watchVideo = Btn("WatchVideo", t.results.rewardTickets.GetReward);
		var endParams = new GameObject("EndParams");
		endParams.transform.SetParent(t.results.WinWindow.transform);
		endParams.AddComponent<EndParams>();
		foreach (var text in new[] { t.results.Silver, t.results.Mood, t.results.Tickets }) text.gameObject.AddComponent<TweenScale>();
		var offer = Part<VipEndGame>("VipOffer", v =>
		{
			v.Silver = t.results.Silver; v.Mood = t.results.Mood; v.Tickets = t.results.Tickets;
			v.VipKoefs = new[] { Go("VipBonus", false) };
		});
		t.buyVip = Btn("BuyVip", offer.TryBuyVip);
		t.line = Part<VipLine>("Line", l => { l.VipObjects = new[] { Go("VipBranch") }; l.StandartObjects = new[] { Go("StandardEnd") }; });
		return t;
	}

	[Fact]
	public void VipBoughtOnTheEndScreenAddsItsBonusAndThenFinesNeitherFailNorWearTheTrain()
	{
		int wear = 0;
		EventHandlerArg worn = arg => wear++;
		EventAgregator.AddListener("Iznos", worn);
		try
		{
			var store = Store();
			Trip t = null;
			Host.SetScenes("game");
			Host.SceneBuilders["game"] = () => t = BuildTrip();
			SceneManager.LoadScene("game");
			Host.Step(2);
			Assert.True(t.line.StandartObjects[0].activeSelf && !t.line.VipObjects[0].activeSelf);
			t.game.tickets = 3;
			t.tickets.AlarmTicket();
			Assert.True(t.results.RewardContainer.activeSelf);
			t.watchVideo.onClick.Invoke();
			Assert.Equal(0, t.game.tickets);
			Host.Step();
			Assert.False(t.results.RewardContainer.activeSelf);
			Assert.DoesNotContain(log, m => m.StartsWith("Coroutine"));
			t.game.passangersTransfered = 60;
			Stats.MainPassMood = 75;
			int silver = Stats.Silver;
			t.results.EndGame(true);
			Assert.Equal("300", t.results.Silver.text);
			Assert.Equal(1, wear);

			t.buyVip.onClick.Invoke();
			Assert.Equal("300", t.results.Silver.text);
			Assert.False(VipManager.Instance.VipStatus);
			StandardPurchasingModule.AnswerPaid = true;
			t.buyVip.onClick.Invoke();
			Assert.Equal("330", t.results.Silver.text);
			Assert.Equal(silver + 330, Stats.Silver);
			Assert.Equal("100%", t.results.Mood.text);
			Assert.Equal("0", t.results.Tickets.text);
			Assert.True(VipManager.Instance.VipStatus && store.FindItemByID("vip").bought);

			SceneManager.LoadScene("game");
			Host.Step(2);
			Assert.True(t.line.VipObjects[0].activeSelf && !t.line.StandartObjects[0].activeSelf);
			t.game.tickets = 3;
			t.tickets.AlarmTicket();
			Assert.False(t.results.RewardContainer.activeSelf);
			Assert.Equal(NGameMenu.NGameMenuState.Game, NGameMenu.Instance.State);
			t.results.EndGame(true);
			Assert.Equal(1, wear);
		}
		finally { EventAgregator.RemoveListener("Iznos", worn); }
	}
}

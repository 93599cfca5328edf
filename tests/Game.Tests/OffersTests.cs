using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OffersTests : EngineTest
{
	readonly List<string> log = new List<string>();

	public OffersTests()
	{
		Application.logMessageReceived += (message, stack, type) => log.Add(message);
		new GameObject("SoundPlayer").AddComponent<SoundPlayer>();
	}

	static T Part<T>(string name, Action<T> setup = null) where T : Component { return DailyTests.Part(null, name, setup); }

	static SalesManager Sale(DateTime end)
	{
		return Part<SalesManager>("Sales", s => { s.yearEnd = end.Year; s.monthEnd = end.Month; s.dayEnd = end.Day; });
	}

	static void Reopen(Component c)
	{
		c.gameObject.SetActive(false);
		c.gameObject.SetActive(true);
	}

	[Fact]
	public void ASaleShowsItsOfferAndTimerUntilItsEndThenTheLimitedTrainLocks()
	{
		var sales = Sale(DateTime.Today.AddDays(2));
		var shop = Part<ShopSubway>("Shop");
		var pages = Part<ShopOfferer>("ShopPages");
		var header = Part<TopPagesSelector>("Header", h => h.Pages = Enumerable.Range(0, 5).Select(i => new GameObject("Page" + i).AddComponent<Text>()).ToArray());
		var offer = Part<SaleItem>("SaleOffer", o => o.gameObject.AddComponent<ItemOfferer>().TypeOffer = ItemOfferer.PagesShop.TrainsPage);
		var train = Part<LimitedActivator>("LimitedTrain", l => l.Lock = new GameObject("Lock"));
		Host.Step(2);
		Assert.True(sales.showSales && offer.gameObject.activeSelf);
		Assert.True(train.TimerItem.enabled && train.NameTrain.activeSelf && !train.Lock.activeSelf);
		Assert.Matches("^\\d\\d:\\d\\d:\\d\\d$", train.TimerItem.text);
		Assert.InRange((int)(DateTime.Today.AddDays(2) - DateTime.Now).TotalHours - int.Parse(train.TimerItem.text.Split(':')[0]), 0, 1);

		Btn(offer.gameObject, offer.GetComponent<ItemOfferer>().OpenOffer).onClick.Invoke();
		Assert.True(shop.ShopWindow.activeSelf && pages.TrainsPage.activeSelf && !pages.VipPage.activeSelf);
		Assert.NotEqual(Color.white, (Color)header.Pages[2].color);

		sales.dayEnd = DateTime.Today.Day; sales.monthEnd = DateTime.Today.Month; sales.yearEnd = DateTime.Today.Year;
		Host.RunSeconds(1.1f);
		Assert.False(sales.showSales);
		Assert.True(train.Lock.activeSelf && !train.NameTrain.activeSelf && !train.TimerItem.enabled);
		Reopen(offer);
		Assert.False(offer.gameObject.activeSelf);
	}

	static Button Btn(GameObject go, UnityEngine.Events.UnityAction click) { return DailyTests.Btn(go, click); }

	[Fact]
	public void NoSaleBeforeItsDateOrAfterItAndTheSaleWindowShowsEveryOtherTimeUntilAllIsBought()
	{
		var sales = Sale(DateTime.Today.AddDays(-1));
		var train = Part<LimitedActivator>("LimitedTrain", l => l.Lock = new GameObject("Lock"));
		var offer = Part<SaleItem>("SaleOffer");
		Assert.False(sales.showSales || offer.gameObject.activeSelf);
		Assert.True(train.Lock.activeSelf && !train.TimerItem.enabled);
		Assert.False(Part<SalesManager>("Unset").showSales);

		var store = Part<PELLATORStoreManager>("Store", m => m.nonconsumables = new[] { new PELLATORItemNonconsumable { id = "AllTrainsPack" } });
		var end = DateTime.Today.AddDays(3);
		var window = Part<SaleWindow>("SaleWindow", w =>
		{
			w.yearStart = 2000; w.monthStart = 1; w.dayStart = 1;
			w.yearEnd = end.Year; w.monthEnd = end.Month; w.dayEnd = end.Day;
			w.inappsId = new[] { "AllTrainsPack" };
		});
		Assert.True(window.view.activeSelf && window.btnAfterStart.activeSelf && !window.btnBeforeStart.activeSelf);
		Reopen(window);
		Assert.False(window.view.activeSelf);
		Reopen(window);
		Assert.True(window.view.activeSelf);
		store.FindItemByID("AllTrainsPack").bought = true;
		Reopen(window);
		Reopen(window);
		Assert.False(window.view.activeSelf);
	}

	[Fact]
	public void TheRateWindowOpensOnTheThirdVisitLaterAsksAgainAndARatingIsSavedForGood()
	{
		var promo = Part<RateUsPromo>("RatePromo", p => p.ShowRateNum = 2);
		var rate = Part<RateUsManager>("Rate", r =>
		{
			r.Stars = Enumerable.Range(0, 5).Select(i => new GameObject("Star" + i)).ToArray();
			r.GPTarget = true;
			r.urlGooglePlay = "market://details?id=com.game.metro";
		});
		Assert.True(rate.StarsContainer.activeSelf);
		var later = Btn(new GameObject("Later"), promo.Later);
		var fiveStars = Btn(new GameObject("FiveStars"), () => rate.SetStar(5));
		int Visits(int n)
		{
			int opened = 0;
			for (int i = 0; i < n; i++)
			{
				Reopen(promo);
				promo.TryOpenRateUs();
				if (promo.RateWindow.activeSelf) opened++;
				promo.RateWindow.SetActive(false);
			}
			return opened;
		}
		Assert.Equal(0, Visits(1));
		Assert.Equal(1, Visits(1));
		Assert.Equal(0, Visits(2));
		later.onClick.Invoke();
		Assert.Equal(1, Visits(3));

		fiveStars.onClick.Invoke();
		Assert.Equal(rate.urlGooglePlay, Application.lastOpenedURL);
		Assert.True(rate.Stars.All(s => s.activeSelf));
		Assert.True(PlayerPrefsHelper.GetBool("Rated"));
		Reopen(rate);
		Assert.False(rate.StarsContainer.activeSelf);
		Assert.Equal(0, Visits(6));
	}

	[Fact]
	public void NewsRatingsAreSavedAndLoggedAndTheUnreadBadgeClearsWhenAllAreRated()
	{
		NewsManager news = null;
		NewsItem[] items = null;
		void Open()
		{
			items = new[] { "n1", "n2" }.Select(id => Part<NewsItem>("News" + id, n => n.idNews = id)).ToArray();
			news = Part<NewsManager>("News", m => { m.Items = items; m.Notification = new GameObject("Badge"); });
			Host.Step();
		}
		Open();
		Assert.True(news.Notification.activeSelf);
		Assert.True(items.All(i => !i.Like.activeSelf && !i.Dislike.activeSelf));
		var like = Btn(new GameObject("Like"), () => items[0].Rate(true));
		like.onClick.AddListener(news.UpdateInfo);
		var dislike = Btn(new GameObject("Dislike"), () => items[1].Rate(false));
		dislike.onClick.AddListener(news.UpdateInfo);

		like.onClick.Invoke();
		Assert.True(items[0].Like.activeSelf && !items[0].Dislike.activeSelf);
		Assert.True(news.Notification.activeSelf);
		dislike.onClick.Invoke();
		Assert.True(items[1].Dislike.activeSelf && !items[1].Like.activeSelf);
		Assert.False(news.Notification.activeSelf);
		Assert.Contains("[Analytics] News.raiting Source=n1 Action=like", log);
		Assert.Contains("[Analytics] News.raiting Source=n2 Action=dislike", log);
		Assert.False(PlayerPrefsHelper.GetBool("NewsRate_" + Application.version + "_n2"));

		foreach (var i in items) UnityEngine.Object.Destroy(i.gameObject);
		UnityEngine.Object.Destroy(news.gameObject);
		Host.Step();
		Open();
		Assert.False(news.Notification.activeSelf);
		Assert.True(items[0].Like.activeSelf && items[1].Dislike.activeSelf);
	}
}

/*
 * Keeps the silver and gold balances on screen and runs every in-app purchase flow: gold packs,
 * trains bought with coins or through the store, ad removal, VIP and restore. Start clamps the
 * balances, starts the coin counter animation and begins once-per-second polling of store state
 * (UpdatePrices, CheckVIP), which toggles the offline and VIP objects; OnDisable stops that
 * polling. Each store purchase hides the restore button with CheckRestore(false) before calling
 * BuyItem, and its success or fail callback shows the button again. BuyPack stores the pack index
 * in numPack for OnSuccessPack, and Restore sets kostyl, which OnRestorePurchase clears.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GarraRo;
using AMEvents;

public class ShopSubway : MonoBehaviour {

    /// <summary>
    /// Set to this instance in Awake, so other scripts can reach the shop without holding a
    /// reference.
    /// </summary>
    public static ShopSubway Instance;
    [Header("Контент который отключается в платной версии:")]
    public GameObject ShopBtn;
    public Image PlusShop;

    [Header("Обозначения в интерфейсе:")]
    public Text[] SilverUI;
    public Text[] GoldUI;
    [Header("Ценники:")]
    public Text PriceSilver;
    public Text PriceGold;

    [Header("Здесь указываем цены на платный контент:")]
    public int Pack1;
    public int Pack2;
    public int Pack3;
    /// <summary>
    /// Their text is parsed as an integer price by tryPaySilver and tryPayGold, so it must hold
    /// digits only.
    /// </summary>
    public Text CurSilverTrain;
    public Text CurGoldTrain;
    public Image SilverBtn;
    /// <summary>
    /// Store item id bought by BuySpecialTrain.
    /// </summary>
    public string CurInAppTrainId;

    [Header("VIP Unlock:")]
    public GameObject[] VipActive;

    [Header("VIP Block:")]
    public GameObject[] VipBlocking;

    [Header("Окно Магазина:")]
    public GameObject ShopWindow;
    [Header("Окно благодарности за покупку:")]
    public GameObject ThanksWindow;

    [Header("Контент который реагирует на интернет соединение:")]
    public GameObject[] NoInternet;

    public GameObject RestoreBtn;
    public GameObject LoadRestore;

    int current;
    /// <summary>
    /// Seconds the balance counters take to roll in LerpCoins; durationColor below is the length of
    /// the red flash in LerpBlock.
    /// </summary>
    float duration = 2.0f;
    float durationColor = 0.5f;
    /// <summary>
    /// Balances last written to the labels when LerpCoins finished. They are the start values of
    /// the next animation, so the first one counts up from zero.
    /// </summary>
    int lastSilver;
    int lastGold;
    /// <summary>
    /// Pack index from the latest BuyPack call. The success callback receives only the item, so it
    /// reads the index from here.
    /// </summary>
    int numPack = 0;

    public bool pushedNoAds;

    public bool bought;
    /// <summary>
    /// True from Restore until OnRestorePurchase. While it is set, OnSuccessPack grants no gold.
    /// </summary>
    public bool kostyl;
    /// <summary>
    /// Optional waiting indicator, hidden when a restore result arrives.
    /// </summary>
    public GameObject restoreWait;

    public GameObject TryPaid;
    public GameObject NextButton;

	private bool blockCheat = true;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start() {

        // Screenshot builds hide the shop entry and use fixed balances of 500 silver and 5000
        // gold.
        if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot")
        {
            PlusShop.enabled = false;
            ShopBtn.SetActive(false);
            Stats.Silver = 500;
            Stats.Gold = 5000;
			CDebug.Log("Платная или скриншотная версия.");
        }
        // Negative stored balances are clamped to zero before the first display.
        if (Stats.Silver < 0)
        {
            Stats.Silver = 0;
        }
        if (Stats.Gold < 0)
        {
            Stats.Gold = 0;
        }
        Invoke("AnimationCoins", 0.5f);

        // Polls from the one-second mark on. If the store is already inited, prices are applied at
        // once so the first frame does not wait a second.
        InvokeRepeating("UpdatePrices", 1.0f, 1.0f);
        if (PELLATORStoreManager.Instance != null)
        {
            if (PELLATORStoreManager.Instance.inited)
            {
                UpdatePrices();
            }
            // If the store instance is missing, these objects keep their scene state until the
            // first UpdatePrices tick shows them.
            foreach (var obj in NoInternet)
            {
                obj.SetActive(!PELLATORStoreManager.Instance.inited);
            }
        }


        // Hidden on iOS, and CheckRestore does nothing there, so it stays hidden.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            RestoreBtn.SetActive(false);
        }

        // A static event; the handler is removed in OnDestroy so a destroyed shop is not called.
        PELLATORStoreManager.onRestorePurchases += OnRestorePurchase;

        if (PELLATORStoreManager.Instance != null)
        {
            // Started only when a store instance exists, because CheckVIP uses it without a null
            // check.
            InvokeRepeating("CheckVIP", 0.0f, 1.0f);
        }
    }
    /// <summary>
    /// Start runs once per component, so these polls do not restart if the object is enabled again.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("UpdatePrices");
        CancelInvoke("CheckVIP");
    }
    void OnDestroy()
    {
        PELLATORStoreManager.onRestorePurchases -= OnRestorePurchase;
    }
    public void OpenShop()
    {
        MyInjectClass.hideChilden(ShopWindow, new string[]{"RemoveAds"});
        ShopWindow.SetActive(true);
        SoundPlayer.Instance.PlayClick();
    }
    /// <summary>
    /// Asks InAppSubway to buy ad removal when online, otherwise shows the alarm.
    /// </summary>
    public void NoAds()
    {
        if (AMNetwork.IsConnected())
        {
            InAppSubway.Instance.BuyNoADS();
        }
        else
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }
    /// <summary>
    /// i selects the store item by id, e.g. 2 becomes "pack2", and AccessPack later maps the same
    /// index to a gold amount. Requires a store instance.
    /// </summary>
    public void BuyPack(int i)
    {
        SoundPlayer.Instance.PlayClick();
		Debug.Log("ShopSubway->BuyPack(int i)!");
        numPack = i;
        if (PELLATORStoreManager.Instance.inited)
        {
            MyInjectClass.debugInfo("PELLATORStoreManager.Instance.inited:" + PELLATORStoreManager.Instance.inited.ToString());
            // Restore button hidden and loader shown while the transaction runs. The success or
            // fail path shows it again.
            CheckRestore(false);
            PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.FindItemByID("pack" + numPack), OnSuccessPack, OnFailPack);
        }
        else
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }

    /// <summary>
    /// Grants the pack stored in numPack, unless a restore is in progress.
    /// </summary>
    void OnSuccessPack(PELLATORItemBase item)
    {
        Debug.Log("kostil " + kostyl);
        if (!kostyl)
        {
            Debug.Log("Начинаем покупать пак = " + numPack);
            AccessPack(numPack);

            ThanksWindow.SetActive(true);
        }
    }

    /// <summary>
    /// Covers a failed transaction or a user cancel: the restore button comes back.
    /// </summary>
    void OnFailPack(PELLATORItemBase item)
    {
        Debug.Log("Отказ транзакции или откат пользователя в окне");
        CheckRestore(true);
    }

    /// <summary>
    /// On success, prices are refreshed through the aggregator and ad removal is reapplied. The
    /// indicator is hidden and kostyl cleared whatever the result.
    /// </summary>
    void OnRestorePurchase(bool result)
    {
        if (result)
        {
            EventAgregator.Invoke("UpdatePrices");
            CheckAds();
        }
        if (restoreWait)
        {
            restoreWait.SetActive(false);
        }
        kostyl = false;
    }

    /// <summary>
    /// Runs every second: it toggles the offline objects and reapplies ad removal.
    /// </summary>
    void UpdatePrices()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            if (PELLATORStoreManager.Instance.inited)
            {
                ConnectInAppUI();
                CheckAds();
            }
            else
            {
                NoneAccessInApp();
            }
        }
        else
        {
            NoneAccessInApp();
        }
    }

    /// <summary>
    /// Example: Silver 300 with the label at "250" records the train as bought and leaves 50. It
    /// then swaps the buttons and broadcasts the refresh and the current menu train. If silver is
    /// short, the button flashes instead.
    /// </summary>
    public void tryPaySilver()
    {
        int CurSilver = int.Parse(CurSilverTrain.text);
        if (Stats.Silver >= CurSilver)
        {
            Stats.BuyTrain(TrainsManagerInterface.Instance.NameTrain);

            Stats.Silver -= CurSilver;
            AnimationCoins();
            SoundPlayer.Instance.Play("coins");

            TryPaid.SetActive(false);
            NextButton.SetActive(true);

            EventAgregator.Invoke("UpdatePrices");
            EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
            if (AchivementController.Instance)
            {
                AchivementController.Instance.SetAchiv("depot_chief");
            }
            return;
        }
        else
        {
            // Stop then start, so repeated taps restart the flash from red.
            StopCoroutine("LerpBlock");
            StartCoroutine("LerpBlock");
            SoundPlayer.Instance.Play("speed_ticket");
        }
    }

    /// <summary>
    /// Same as tryPaySilver, but spends gold and opens the shop when the balance is too low.
    /// </summary>
    public void tryPayGold()
    {
        int CurGold = int.Parse(CurGoldTrain.text);
        if (Stats.Gold >= CurGold)
        {
            Stats.BuyTrain(TrainsManagerInterface.Instance.NameTrain);

            Stats.Gold -= CurGold;
            AnimationCoins();
            SoundPlayer.Instance.Play("coins");

            TryPaid.SetActive(false);
            NextButton.SetActive(true);

            EventAgregator.Invoke("UpdatePrices");
            EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
            if (AchivementController.Instance)
            {
                AchivementController.Instance.SetAchiv("depot_chief");
            }
            return;
        }
        else
        {
            MenuController.Instance.OpenShop();
        }
    }

    /// <summary>
    /// Only one counter animation runs at a time. lastSilver and lastGold change only when a run
    /// ends, so an interrupted run's successor starts from the previous final values.
    /// </summary>
    public void AnimationCoins()
    {
        StopCoroutine("LerpCoins");
        StartCoroutine("LerpCoins");
    }
    IEnumerator LerpCoins()
    {
        // Targets are taken at start. The closing assignments read Stats again, so later changes
        // still land.
        float targetS = Stats.Silver;
        float targetG = Stats.Gold;
        // Unscaled time keeps the counters moving while timeScale is zero.
        float end = Time.unscaledTime + duration;
        while (Time.unscaledTime < end)
        {
            // Progress runs from 0 to 1. Example: 0.5 s into 2 s gives 1 − 1.5/2 = 0.25, so
            // counting from 100 to 500 shows 200.
            float temp = (end - Time.unscaledTime) / duration;
            temp = 1.0f - temp;
            foreach (var textS in SilverUI)
            {
                textS.text = string.Empty + ((int)Mathf.Lerp(lastSilver, targetS, temp));
            }
            foreach (var textG in GoldUI)
            {
                textG.text = string.Empty + ((int)Mathf.Lerp(lastGold, targetG, temp));
            }
            yield return null;
        }
        // Exact values are written here because the loop can end before progress reaches 1.
        foreach (var textS in SilverUI)
        {
            textS.text = string.Empty + Stats.Silver;
        }
        foreach (var textG in GoldUI)
        {
            textG.text = string.Empty + Stats.Gold;
        }
        lastSilver = Stats.Silver;
        lastGold = Stats.Gold;
    }

    /// <summary>
    /// Fades the silver button from red to white over durationColor seconds, then sets it to pure
    /// white.
    /// </summary>
    IEnumerator LerpBlock()
    {
        float end = Time.unscaledTime + durationColor;
        while (Time.unscaledTime < end)
        {
            float temp = (end - Time.unscaledTime) / durationColor;
            temp = 1.0f - temp;
            SilverBtn.color = Color.Lerp(Color.red, Color.white, temp);
            yield return null;
        }

        SilverBtn.color = Color.white;

    }

    /// <summary>
    /// Adds the pack's gold, plays the cashier sound, animates the counters and shows the restore
    /// button again.
    /// </summary>
    public void AccessPack(int num)
    {
        switch (num)
        {
            case 0:
                Stats.Gold += Pack1; break;
            case 1:
                Stats.Gold += Pack2; break;
            case 2:
                Stats.Gold += Pack3; break;
            default:
                Stats.Gold += Pack1; break;
        }

        SoundPlayer.Instance.Play("cashier");
        AnimationCoins();
        Debug.Log("Вызвался метод который прибавляет голду");
        CheckRestore(true);
    }

    /// <summary>
    /// Works only once the store is inited. It sets kostyl so pack successes during the restore
    /// grant nothing. With no store instance it does nothing.
    /// </summary>
    public void Restore()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            if (PELLATORStoreManager.Instance.inited)
            {
                PELLATORStoreManager.Instance.Restore();
                kostyl = true;
                EventAgregator.Invoke("UpdatePrices");
                InAppSubway.Instance.BlockWindow = true;
                SoundPlayer.Instance.PlayClick();
            }
            else
            {
                HelperAlarm.Instance.CrossAlarm();
                CDebug.Log("Не получилось вызвать Restore.");
            }
        }
    }

    /// <summary>
    /// &amp;&amp; binds before ||, so the purchase proceeds when neither bundle is owned, or when i
    /// &gt; 8 whatever the bundles. Example: i = 3 with AllTrainsPack owned does nothing. An item
    /// already bought is skipped too.
    /// </summary>
    public void BuyTrainInShop(int i)
    {
        SoundPlayer.Instance.PlayClick();
        if (PELLATORStoreManager.Instance.inited)
        {
            if (!PELLATORStoreManager.Instance.FindItemByID("AllTrainsPack").bought && !PELLATORStoreManager.Instance.FindItemByID("UltimatePack").bought || i > 8)
            {
                if (!PELLATORStoreManager.Instance.nonconsumables[i].bought)
                {
                    CheckRestore(false);
                    PELLATORItemBase shopsItem = PELLATORStoreManager.Instance.FindItemByID(PELLATORStoreManager.Instance.nonconsumables[i].id);
                    PELLATORStoreManager.Instance.BuyItem(shopsItem, SuccessSpecial, OnFailTrain);
                }
            }
        }
    }

    /// <summary>
    /// The restore button is hidden only if the item is not yet owned, but BuyItem is called in
    /// both cases.
    /// </summary>
    public void BuySpecialTrain()
    {
        SoundPlayer.Instance.PlayClick();
        if (PELLATORStoreManager.Instance.inited)
        {
            if (!PELLATORStoreManager.Instance.FindItemByID(CurInAppTrainId).bought)
            {
                CheckRestore(false);
            }
            PELLATORItemBase shopsItem = PELLATORStoreManager.Instance.FindItemByID(CurInAppTrainId);
            PELLATORStoreManager.Instance.BuyItem(shopsItem, SuccessSpecial, OnFailTrain);
        }
        else
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }

    /// <summary>
    /// Entry 0 of nonconsumables is the ad-removal item here and in CheckAds.
    /// </summary>
    public void BuyAdsInShop()
    {
        SoundPlayer.Instance.PlayClick();
        if (PELLATORStoreManager.Instance.inited)
        {
            if (!PELLATORStoreManager.Instance.nonconsumables[0].bought)
            {
                CheckRestore(false);
                PELLATORItemBase shopsItem = PELLATORStoreManager.Instance.FindItemByID(PELLATORStoreManager.Instance.nonconsumables[0].id);
                PELLATORStoreManager.Instance.BuyItem(shopsItem, OnSuccessAds, OnFailAds);
            }
        }
        else
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }

    void OnSuccessAds(PELLATORItemBase item)
    {
        Ad.Banner.DisableAd();
        Debug.Log("Реклама отключена");
        ThanksWindow.SetActive(true);
        CheckRestore(true);
    }

    void OnFailAds(PELLATORItemBase item)
    {
        Debug.Log("Отказ транзакции по рекламе");
        CheckRestore(true);
    }

    void OnFailTrain(PELLATORItemBase item)
    {
        Debug.Log("Отказ транзакции по поезду");
        CheckRestore(true);
    }

    /// <summary>
    /// Shared success callback for train purchases: it refreshes prices, reshows restore,
    /// rebroadcasts the current train and thanks the player.
    /// </summary>
    public void SuccessSpecial(PELLATORItemBase item)
    {
        EventAgregator.Invoke("UpdatePrices");
        CheckRestore(true);
        EventAgregator.Invoke("SetTrain", TrainModelSpawner.Instance.MenuTrains[TrainUISpawner.Instance.CurTrain]);
        ThanksWindow.SetActive(true);
    }

    /// <summary>
    /// Shows every NoInternet object; ConnectInAppUI below hides them all.
    /// </summary>
    public void NoneAccessInApp()
    {
        foreach (var obj in NoInternet)
        {
            obj.SetActive(true);
        }
    }

    public void ConnectInAppUI()
    {
        foreach (var obj in NoInternet)
        {
            obj.SetActive(false);
        }
    }

    /// <summary>
    /// Adds both amounts as given, then animates the counters and plays the cashier sound.
    /// </summary>
    public void SetDailyBonus(int Gold, int Silver)
    {
        Stats.Gold += Gold;
        Stats.Silver += Silver;
        AnimationCoins();
        SoundPlayer.Instance.Play("cashier");
    }

    /// <summary>
    /// Turns the banner off whenever entry 0 of nonconsumables is owned. Requires a store instance.
    /// </summary>
    void CheckAds()
    {
        if (PELLATORStoreManager.Instance.inited)
        {
            if (PELLATORStoreManager.Instance.nonconsumables[0].bought)
            {
                Ad.Banner.DisableAd();
            }
        }

    }

    /// <summary>
    /// false means a purchase is pending: the restore button is hidden and the loader shown. true
    /// does the reverse. It does nothing on iOS.
    /// </summary>
    public void CheckRestore(bool decision)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            if (!decision)
            {
                RestoreBtn.SetActive(false);
                LoadRestore.SetActive(true);
                Debug.Log("Отключили кнопку Restore");
            }
            else
            {
                RestoreBtn.SetActive(true);
                LoadRestore.SetActive(false);
                Debug.Log("Включили кнопку Restore");
            }
        }
    }

    /// <summary>
    /// Adds 5 to the level stored under "lvlP" (default 0, so 0 → 5 → 10) and passes the new level
    /// to QuickRes.
    /// </summary>
    public void UpdateLevelPlayer()
    {
        int level = PlayerPrefsHelper.GetInt("lvlP", 0);
        level += 5;
        PlayerPrefsHelper.SetInt("lvlP", level);
        UtilSkill.Instance.QuickRes(level);
    }

    /// <summary>
    /// Same effect as CheckRestore(true), but without the iOS check.
    /// </summary>
    void ResetRestore()
    {
        RestoreBtn.SetActive(true);
        LoadRestore.SetActive(false);
    }

    /// <summary>
    /// Buys "vip" only if it is not already owned. Unlike the other purchases, it does not hide the
    /// restore button first.
    /// </summary>
    public void TryBuyVIP()
    {
        if (PELLATORStoreManager.Instance != null)
        {
            if (!PELLATORStoreManager.Instance.FindItemByID("vip").bought)
            {
                PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.FindItemByID("vip"), SuccessVIP, OnFailVIP);
            }
        }
    }

    /// <summary>
    /// The VIP objects change on the next CheckVIP tick, within about a second.
    /// </summary>
    public void SuccessVIP(PELLATORItemBase item)
    {
        SoundPlayer.Instance.Play("coins");
        ThanksWindow.SetActive(true);
    }

    void OnFailVIP(PELLATORItemBase item)
    {
        SoundPlayer.Instance.Play("ticket_negative");
        Debug.Log("Отказ транзакции по VIP");
        CheckRestore(true);
    }

    /// <summary>
    /// Skipped in screenshot builds, so their objects keep their scene state. Otherwise VipActive
    /// shows and VipBlocking hides when "vip" is owned, and the reverse when it is not.
    /// </summary>
    void CheckVIP()
    {
        if (AMConfigsParser.AMBuildParamsInside.build_type != "screenshot")
        {
            foreach (var obj in VipActive)
            {
                obj.SetActive(PELLATORStoreManager.Instance.FindItemByID("vip").bought);
            }
            foreach (var obj in VipBlocking)
            {
                obj.SetActive(!PELLATORStoreManager.Instance.FindItemByID("vip").bought);
            }
        }
    }
}

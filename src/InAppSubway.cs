using UnityEngine;
using AMEvents;

// Покупка отключения рекламы (первый нерасходуемый инап магазина), живет во всех сценах
public class InAppSubway : MonoBehaviour
{
    public static InAppSubway Instance;

    [Header("Не показывать окно благодарности (идет восстановление покупок):")]
    public bool BlockWindow;

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        PELLATORStoreManager.onRestorePurchases += OnRestorePurchases;
    }

    void OnDestroy()
    {
        PELLATORStoreManager.onRestorePurchases -= OnRestorePurchases;
    }

    public void BuyNoADS()
    {
        if (PELLATORStoreManager.Instance != null && PELLATORStoreManager.Instance.inited)
        {
            PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.nonconsumables[0], OnSuccessNoAds, OnFailNoAds);
        }
        else if (HelperAlarm.Instance)
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }

    void OnSuccessNoAds(PELLATORItemBase item)
    {
        Ad.Banner.DisableAd();
        Debug.Log("Реклама отключена");
        if (!BlockWindow && ShopSubway.Instance)
        {
            ShopSubway.Instance.ThanksWindow.SetActive(true);
        }
    }

    void OnFailNoAds(PELLATORItemBase item)
    {
        Debug.Log("Отказ транзакции по рекламе");
        AnalyticsGame.FailInAppBuy();
    }

    //После ролика: если отключение рекламы куплено, реклама остается выключенной
    public void RestartAds()
    {
        if (PELLATORStoreManager.Instance != null && PELLATORStoreManager.Instance.inited && PELLATORStoreManager.Instance.nonconsumables[0].bought)
        {
            Ad.Banner.DisableAd();
        }
    }

    void OnRestorePurchases(bool result)
    {
        BlockWindow = false;
        RestartAds();
    }
}

/*
 * Sells one store item, found by IdInApp, from a promo window. TryBuy starts the purchase only
 * when the store is initialized, and shows an alarm otherwise. On success it plays a sound and
 * closes WindowPromo. On failure it reports analytics and may show an interstitial ad.
 */
using UnityEngine;

public class ItemPromo : MonoBehaviour
{
    public GameObject WindowPromo;
    public string IdInApp;

    public void TryBuy()
    {
        if (PELLATORStoreManager.Instance.inited)
        {
            ShopSubway.Instance.CheckRestore(false);
            PELLATORStoreManager.Instance.BuyItem(PELLATORStoreManager.Instance.FindItemByID(IdInApp), OnSuccessBuy, OnFailedBuy);
        }
        else
        {
            HelperAlarm.Instance.CrossAlarm();
        }
    }

    public void OnSuccessBuy(PELLATORItemBase item)
    {
        SoundPlayer.Instance.Play("coins");
        WindowPromo.SetActive(false);
    }

    public void OnFailedBuy(PELLATORItemBase item)
    {
        Debug.Log("Отказ транзакции или откат пользователя в окне");
        AnalyticsGame.FailInAppBuy();
        ShopSubway.Instance.CheckRestore(true);
        ShowAd();
    }

    /// <summary>
    /// The first call only sets FirstTimeShowAd, so the first failed purchase shows no ad and every
    /// later one does.
    /// </summary>
    public void ShowAd()
    {
        if (PlayerPrefsHelper.HasKey("FirstTimeShowAd"))
        {
            AMEvents.Ad.Interstitial.Show();
        }
        else
        {
            PlayerPrefsHelper.SetInt("FirstTimeShowAd", 1);
        }
    }

    public bool IsBought()
    {
        // Returns false when there is no store instance.
        return PELLATORStoreManager.Instance && PELLATORStoreManager.Instance.FindItemByID(IdInApp).bought;
    }
}

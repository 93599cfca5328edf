using UnityEngine;

public class PromoSale : MonoBehaviour
{
    [Header("Список инапов предложений:")]
    public ItemPromo[] AllPromos;

    private int CountOpen;

    [Header("Частота показа промо окон:")]
    [SerializeField]
    private int RateOpenPromo = 2;

    void Awake()
    {
        CountOpen = PlayerPrefsHelper.GetInt("OpenWindowForPromo", 0);
    }

    public void OnWindowOpen()
    {
        CountOpen++;
        PlayerPrefsHelper.SetInt("OpenWindowForPromo", CountOpen);

        if(CountOpen >= RateOpenPromo)
        {
            CountOpen = 0;
            CheckPromos();
        }
    }

    void CheckPromos()
    {
        int promoId = PlayerPrefsHelper.GetInt("CurPromoIndex", 0);

        for (int i = promoId; i < AllPromos.Length; i++)
        {
            if (!AllPromos[i].IsBought())
            {
                AllPromos[i].WindowPromo.SetActive(true);
                if(i < AllPromos.Length - 1)
                {
                    promoId = promoId + 1;
                    PlayerPrefsHelper.SetInt("CurPromoIndex", promoId);
                }
                else
                {
                    PlayerPrefsHelper.SetInt("CurPromoIndex", 0);
                }
                break;
            }
        }
    }
}

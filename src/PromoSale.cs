/*
 * Counts window openings in the stored OpenWindowForPromo key. Every RateOpenPromo-th opening, it
 * opens the next unbought promo window in round-robin order, starting from the stored
 * CurPromoIndex.
 */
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

        // With 3 promos and stored index 2, n runs 2, 3, 4 and i runs 2, 0, 1; if all are bought,
        // nothing opens and the index stays.
        for (int n = promoId; n < promoId + AllPromos.Length; n++)
        {
            int i = n % AllPromos.Length;
            if (!AllPromos[i].IsBought())
            {
                AllPromos[i].WindowPromo.SetActive(true);
                // Stores (i + 1) modulo the count, so showing promo 2 of 3 wraps the next start to
                // 0.
                if(i < AllPromos.Length - 1)
                {
                    promoId = i + 1;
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

/*
 * On enable, shows one of two promos, pack or train, taking turns through the ShowedPack flag.
 * After the pack was shown it prefers the train, otherwise the pack. If the preferred item is
 * bought, it falls back to the other one. Each Show method stores its own item in the flag, so the
 * next enable prefers the other. If both items are bought or there is no store, neither object is
 * changed.
 */
using UnityEngine;

public class PromoChallenger : MonoBehaviour
{
    public GameObject PromoPack;
    public GameObject PromoTrain;

    public string idPack;
    public string idTrain;

    void OnEnable()
    {
        if(PlayerPrefsHelper.GetInt("ShowedPack", 0) == 1)
        {
            if(PELLATORStoreManager.Instance != null && !PELLATORStoreManager.Instance.FindItemByID(idTrain).bought)
            {
                ShowTrain();
            }
            else
            {
                ShowPack();
            }
        }
        else
        {
            if(PELLATORStoreManager.Instance != null && !PELLATORStoreManager.Instance.FindItemByID(idPack).bought)
            {
                ShowPack();
            }
            else
            {
                ShowTrain();
            }
        }
    }

    void ShowPack()
    {
        // Checked again because the fallback branches call this without knowing whether the pack
        // is bought.
        if (PELLATORStoreManager.Instance != null && !PELLATORStoreManager.Instance.FindItemByID(idPack).bought)
        {
            PromoTrain.SetActive(false);
            PromoPack.SetActive(true);
            PlayerPrefsHelper.SetInt("ShowedPack", 1);
        }
    }

    void ShowTrain()
    {
        if (PELLATORStoreManager.Instance != null && !PELLATORStoreManager.Instance.FindItemByID(idTrain).bought)
        {
            PromoTrain.SetActive(true);
            PromoPack.SetActive(false);
            PlayerPrefsHelper.SetInt("ShowedPack", 0);
        }
    }
}

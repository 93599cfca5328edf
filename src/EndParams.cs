/*
 * On each enable, signals "Iznos" with false for players without VIP and counts one more trip in
 * GameController.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndParams : MonoBehaviour
{
    void OnEnable()
    {
        bool vipBought = PELLATORStoreManager.Instance != null && PELLATORStoreManager.Instance.FindItemByID("vip").bought;

        if (!vipBought)
        {
            EventAgregator.Invoke("Iznos", false);
        }

        GameController.Instance.tripsNow += 1;
    }
}

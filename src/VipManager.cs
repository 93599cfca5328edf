/*
 * Derives VIP status from whether the store's "vip" item is bought, then shows the VipEnabled
 * objects and hides the VipDisabled ones, or the reverse. It runs at Start and again whenever
 * CheckStatus is called, as after a purchase.
 */
using UnityEngine;

public class VipManager : MonoBehaviour
{

    public static VipManager Instance;

    public GameObject[] VipEnabled;
    public GameObject[] VipDisabled;

    public bool VipStatus;

    private void Awake()
    {
        Instance = this;
    }

    void Start ()
	{
        CheckStatus();
	}

    public void CheckStatus()
    {
        // With no store instance the player counts as non-VIP.
        if (PELLATORStoreManager.Instance != null && PELLATORStoreManager.Instance.FindItemByID("vip").bought)
        {
            VipStatus = true;
            foreach (var item in VipEnabled)
            {
                item.SetActive(true);
            }
            foreach (var item in VipDisabled)
            {
                item.SetActive(false);
            }
        }
        else
        {
            VipStatus = false;
            foreach (var item in VipEnabled)
            {
                item.SetActive(false);
            }
            foreach (var item in VipDisabled)
            {
                item.SetActive(true);
            }
        }
        
    }
    
}

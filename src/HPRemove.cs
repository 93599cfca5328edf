/*
 * Toggles between a remove-ads button and a no-internet notice based on the store's state and the
 * network. Check runs once a second and picks which of the two objects to show. Once both are
 * hidden, such as after the first non-consumable is bought, the next Check stops the polling.
 * Remove either starts the purchase or shows the notice for three seconds before OnRemove restores
 * the button.
 */
using UnityEngine;

public class HPRemove : MonoBehaviour
{
    public GameObject RemoveBtn;
    public GameObject NoInet;
	// Use this for initialization
	void Start ()
	{
	    Check();
	    InvokeRepeating("Check",0,1);
	}
	
    public void Check()
    {
        // Polling goes on only while one of the two objects is visible, so that hiding both ends
        // the repeat.
        if(RemoveBtn.activeSelf == true || NoInet.activeSelf == true)
        {
            if (PELLATORStoreManager.Instance != null)
            {
                if (PELLATORStoreManager.Instance.inited)
                {
                    // Shows neither object once the first non-consumable is bought, which makes
                    // the next call cancel the repeat.
                    if (PELLATORStoreManager.Instance.nonconsumables[0].bought )
                    {
                        RemoveBtn.SetActive(false);
                        NoInet.SetActive(false);
                    }
                    else
                    {
                        RemoveBtn.SetActive(true);
                        NoInet.SetActive(false);
                    }
                }
                else
                {
                    RemoveBtn.SetActive(false);
                    NoInet.SetActive(true);
                }
            }
            else
            {
                NoInet.SetActive(true);
                RemoveBtn.SetActive(false);
            }
            // The network check runs last, so being offline overrides whatever the store branches
            // chose.
            if (!GarraRo.AMNetwork.IsConnected())
            {
            RemoveBtn.SetActive(false);
            NoInet.SetActive(true);
            }
		}
		else
            CancelInvoke("Check");
	}

    public void Remove()
    {

        if(!GarraRo.AMNetwork.IsConnected())
        {
            RemoveBtn.SetActive(false);
            NoInet.SetActive(true);
            // After three seconds OnRemove shows the button again, whatever the network state is
            // then.
            Invoke("OnRemove", 3);
        }
        else
            InAppSubway.Instance.BuyNoADS();
    }

    void OnRemove()
    {
        NoInet.SetActive(false);
        RemoveBtn.SetActive(true);
    }
}

/*
 * Keeps a paid train's menu icon in one of three looks: unlocked, locked with a price, or locked
 * offline. It checks on enable and then every second. Ownership comes from the store item itself,
 * from the all-trains pack when inPackTrains is set, or from UltimatePack when that flag is set.
 * An "InappBuyReward" event carrying this idInApp unlocks it regardless of the store.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainInAppLocker : MonoBehaviour
{
    public GameObject BlockIcn, Access, Lock, PriceObj, NoInet;
    public Image IcnTrain;
    public string idInApp;
    public Text Price;
    public Color32 None;
    public bool inPackTrains;
    public bool UltimatePack;

    /// <summary>
    /// Set by a matching reward event and never cleared, so once true the icon stays unlocked.
    /// </summary>
    bool buyRewards;

    void OnEnable()
    {
        CheckInApp();
        InvokeRepeating("CheckInApp", 1.0f, 1.0f);
        EventAgregator.AddListener("InappBuyReward", BuyRewards);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("InappBuyReward", BuyRewards);
    }

    private void BuyRewards(object idInApp)
    {
        // The event payload is cast to string; inAppLocker sends its idInApp this way for free
        // trains.
        if ((string)idInApp == this.idInApp)
        {
            buyRewards = true;
        }
    }

    void CheckInApp()
    {
        if (buyRewards)
        {
            BlockIcn.SetActive(false);
            Access.SetActive(true);
            Lock.SetActive(false);
            IcnTrain.color = Color.white;
        }
        else
        {
                
            if (PELLATORStoreManager.Instance != null)
            {
                if (PELLATORStoreManager.Instance.FindItemByID(idInApp).bought || (PELLATORStoreManager.Instance.FindItemByID("AllTrainsPack").bought && inPackTrains == true) || (PELLATORStoreManager.Instance.FindItemByID("UltimatePack").bought && UltimatePack == true))
                {
                    BlockIcn.SetActive(false);
                    Access.SetActive(true);
                    Lock.SetActive(false);
                        
                    IcnTrain.color = Color.white;
                }
                else
                {
                    // A price is shown only when the store has finished initializing and the
                    // network reports a connection; otherwise the offline look is used.
                    if (PELLATORStoreManager.Instance.inited == true && GarraRo.AMNetwork.IsConnected())
                    {
                        IcnTrain.color = None;
                        Access.SetActive(false);
                        Lock.SetActive(true);
                        Price.text = PELLATORStoreManager.Instance.FindItemByID(idInApp).price;
                        NoInet.SetActive(false);
                        PriceObj.SetActive(true);
                        BlockIcn.SetActive(true);
                    }
                    else
                    {
                        Offline();
                    }
                }
            }
            else
            {
                Offline();
            }
        }
    }

    void Offline() {
        BlockIcn.SetActive(true);
        IcnTrain.color = None;
        Access.SetActive(false);
        Lock.SetActive(true);
        PriceObj.SetActive(false);
        NoInet.SetActive(true);
    }
}

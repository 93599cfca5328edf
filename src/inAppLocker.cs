/*
 * Decides what the train menu shows for one train: locked with a price, locked offline, needing
 * repair, under repair, or usable. It reads NameTrain from ColorParams on the same object,
 * registers idInApp with ShopSubway, and runs the check again on each "UpdatePrices" event.
 * Results go to TrainsManagerInterface through InAppTrainEvent and RepairTrainEvent. Free trains
 * also raise "InappBuyReward" so that a matching TrainInAppLocker unlocks. With EventMusic set, it
 * turns special music on after a check and off when disabled.
 */
using UnityEngine;

public class inAppLocker : MonoBehaviour
{
    public string idInApp;
    public string NameTrain;
    public int targetRewards;
    public bool EventMusic;
    public bool isFree;
    public bool inPackTrains;
    public bool UltimatePack;
    public int rentHours = 24;

    private void OnEnable()
    {
        EventAgregator.AddListener("UpdatePrices", CheckTrain);
        // Needs a ColorParams on the same object; without one, this line throws.
        NameTrain = GetComponent<ColorParams>().NameTrain;
        if (ShopSubway.Instance != null)
        {
            ShopSubway.Instance.CurInAppTrainId = idInApp;
        }
        if (TrainsManagerInterface.Instance != null)
        {
            // The first check runs only with a non-empty name; later "UpdatePrices" events check
            // regardless.
            if (NameTrain != string.Empty)
            {
                CheckTrain();
            }
        }
    }

    private void OnDisable()
    {
        EventAgregator.RemoveListener("UpdatePrices", CheckTrain);
        if (EventMusic == true)
        {
            EventAgregator.Invoke("SpecialMusicOff");
        }
    }

    /// <summary>
    /// Free trains are always open. Paid ones are open when their own item is bought, or the
    /// all-trains pack with inPackTrains, or UltimatePack with that flag, and they are closed while
    /// the store is missing.
    /// </summary>
    public bool IsOpen()
    {
        if (!isFree)
        {
            if (PELLATORStoreManager.Instance != null)
            {
                if (PELLATORStoreManager.Instance.FindItemByID(idInApp).bought || (PELLATORStoreManager.Instance.FindItemByID("AllTrainsPack").bought && inPackTrains == true) || (PELLATORStoreManager.Instance.FindItemByID("UltimatePack").bought && UltimatePack == true))  
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return true; 
    }

    void CheckTrain()
    {
        // Both managers must exist; otherwise nothing happens, including the music event.
        if (TrainsManagerInterface.Instance != null && RepairManager.Instance != null)
        {
            TrainsManagerInterface.Instance.NameTrain = NameTrain;
            RepairManager.Instance.NameTrain = NameTrain;

            if (!isFree)
            {
                if (PELLATORStoreManager.Instance != null)
                {
                    if (PELLATORStoreManager.Instance.FindItemByID(idInApp).bought || (PELLATORStoreManager.Instance.FindItemByID("AllTrainsPack").bought && inPackTrains == true) 
						|| (PELLATORStoreManager.Instance.FindItemByID("UltimatePack").bought && UltimatePack == true))  
                    {      
                        CheckAllParams();
                    }
                    else
                    {
                        if (PELLATORStoreManager.Instance.inited == true && GarraRo.AMNetwork.IsConnected())
                        {
                            // Online with an initialized store, the second flag is true and the
                            // real price is passed; the other cases pass false and "0".
                            TrainsManagerInterface.Instance.InAppTrainEvent(false, true, PELLATORStoreManager.Instance.FindItemByID(idInApp).price);
                        }
                        else
                        {
                            TrainsManagerInterface.Instance.InAppTrainEvent(false, false, "0");
                        }
                    }
                }
                else
                {
                    TrainsManagerInterface.Instance.InAppTrainEvent(false, false, "0");
                }
            }
            else
            {
                CheckAllParams();
                EventAgregator.Invoke("InappBuyReward", idInApp);
            }
            if (EventMusic == true)
            {
                EventAgregator.Invoke("SpecialMusicOn");
            }
        }
    }

    public void CheckAllParams()
    {
        // A repair in progress takes precedence over the damage level.
        if (!Stats.RepairProccess(NameTrain))
        {
            CheckDamageTrain();
        }
        else
        {
            TrainsManagerInterface.Instance.RepairTrainEvent(false, false, true);
            RepairManager.Instance.OpenTimer();
        }
    }

    void CheckDamageTrain()
    {

        // With MaxDamageTrain 100, damage of 100 or more takes the first repair branch, 40 takes
        // the second, and 0 falls to InAppTrainEvent(true, true, "0").
        if (Stats.GetDamageTrain(NameTrain)> 0)  
        {
            if (Stats.GetDamageTrain(NameTrain) >= TrainsManagerInterface.Instance.MaxDamageTrain)
            {
                TrainsManagerInterface.Instance.RepairTrainEvent(true, false, false);
            }
            else
            {
                TrainsManagerInterface.Instance.RepairTrainEvent(false, true, false);
            }
        }
        else
        {
            TrainsManagerInterface.Instance.InAppTrainEvent(true, true, "0");
        }
    }
}

/*
 * Drives the train-selection controls through a static Instance set on enable. Callers such as
 * TrainLocker pick one of three state methods: level and purchase, repair, or in-app trains. Each
 * method hides the controls its state does not use and shows the ones its flags ask for.
 * InAppContent toggles the in-app buy button together with its online and offline content, and
 * SetPricesLevelTrain writes the prices.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainsManagerInterface : MonoBehaviour {

    public static TrainsManagerInterface Instance;

    [Header("После какого значения поезд нужно ремонтировать без возможности ездить:")]
    public float MaxDamageTrain;

    [Header("Кнопка абсолютного доступа к поезду:")]
    public GameObject NextButton;

    [Header("Кнопка блокировки поезда без возможности покупки:")]
    public GameObject LockButton;

    [Header("Кнопка возможности покупки поезда за игровую валюту:")]
    public GameObject BuyLevelTrain;

    public GameObject SelectTypePaid;

    [Header("Кнопка инапной покупки:")]
    public GameObject InAppBuy;

    [Header("Контент работающего инапа:")]
    public GameObject[] InAppOnline;

    [Header("Контент неработающего инапа:")]
    public GameObject[] InAppOffline;


    [Header("Контент частичного ремонта:")]
    public GameObject[] RepairQuarter;

    [Header("Контент полного ремонта:")]
    public GameObject RepairFull;

    public GameObject WindowRepair;

    [Header("Окно с описанием блокировки игрового поезда:")]
    public GameObject WindowLock;

    public GameObject InAppLock;

    public Text WindowTextLockLevel;

    public Text PriceSilver;
    public Text PriceGold;

    public string NameTrain;

    public Text PriceInApp;

    void OnEnable()
    {
        Instance = this;
    }

    /// <summary>
    /// needBuy without access shows the buy button, access without needBuy shows Next, and neither
    /// shows the lock button. Both together hide all three. In-app and repair content always close.
    /// </summary>
    public void LevelTrainEvent(bool needBuy,bool Access,int TargetLevel)
    {
        NextButton.SetActive(needBuy ? false : Access);

        BuyLevelTrain.SetActive(needBuy && !Access);

        SelectTypePaid.SetActive(false);

        LockButton.SetActive(!needBuy&&!Access);

        InAppLock.SetActive(false);

        InAppContent(false, false);

        for (int i = 0; i < RepairQuarter.Length; i++)
        {
            RepairQuarter[i].SetActive(false);
        }
        RepairFull.SetActive(false);

       
        WindowRepair.SetActive(false);

        // 999, which TrainLocker sends for limited trains, keeps the lock window closed. Any other
        // level opens the window exactly when the lock button shows.
        if (TargetLevel != 999)
        {
            WindowLock.SetActive(!needBuy && !Access);


        }
        else
        {

            WindowLock.SetActive(false);

        }

        
       
        // The level is formatted into the localized "block" text, which is updated even while the
        // window stays closed.
        WindowTextLockLevel.text = string.Format(Localizator.GetString("block"), TargetLevel);
    }

    public void RepairTrainEvent(bool FullDamage,bool MinDamage,bool Repairing)
    {
        InAppBuy.SetActive(false);

        BuyLevelTrain.SetActive(false);

        NextButton.SetActive(false);

        LockButton.SetActive(false);

        InAppLock.SetActive(false);

        NextButton.SetActive(false);

        LockButton.SetActive(false);

        WindowLock.SetActive(false);

        InAppBuy.SetActive(false);

        InAppContent(false, false);


        WindowLock.SetActive(false);

    

        // While repairing, only the repair window shows. Otherwise FullDamage opens full repair
        // and MinDamage opens every quarter-repair object.
        if (Repairing)
        {
            WindowRepair.SetActive(true);

            for (int i = 0; i < RepairQuarter.Length; i++)
            {
                RepairQuarter[i].SetActive(false);
            }
            RepairFull.SetActive(false);
          
        }
        else
        {
            WindowRepair.SetActive(false);
        
            RepairFull.SetActive(FullDamage && !Repairing);

            for (int i = 0; i < RepairQuarter.Length; i++)
            {

                RepairQuarter[i].SetActive(MinDamage);
            }

        }


    }

    public void InAppContent(bool OnLine, bool Offline)
    {
        InAppBuy.SetActive(OnLine);

        for (int i = 0; i < InAppOnline.Length; i++)
        {
            InAppOnline[i].SetActive(OnLine);
        }
        for (int i = 0; i < InAppOffline.Length; i++)
        {
            InAppOffline[i].SetActive( Offline);
        }
    
    }

    public void SetPricesLevelTrain(int Gold,int Silver)
    {
        // Concatenating with string.Empty turns each number into text, e.g. 250 into "250".
        PriceGold.text = string.Empty + Gold;
        PriceSilver .text = string.Empty + Silver;
    }

    public void InAppTrainEvent(bool Access,bool Inet,string Price)
    {




        WindowRepair.SetActive(false);

        NextButton.SetActive(false);

        LockButton.SetActive(false);

        BuyLevelTrain.SetActive(false);

        SelectTypePaid.SetActive(false);
        WindowLock.SetActive(false);


        RepairFull.SetActive(false);

        for (int i = 0; i < RepairQuarter.Length; i++)
        {
            RepairQuarter[i].SetActive(false);
        }




        // With access, only Next shows. Without it, Inet chooses between the buy button with
        // online content and the in-app lock with offline content, and only in that case is the
        // price text set.
        if (Access)
        {
            NextButton.SetActive(true);

            InAppBuy.SetActive(false);

            InAppLock.SetActive(false);


            InAppContent(false, false);
       
        }
        else
        {

            InAppBuy.SetActive(Inet);

            InAppLock.SetActive(!Inet);

            InAppContent(Inet, !Inet);

           


            PriceInApp.text = Price;
        }

       

    }

}

/*
 * Works out how one train may be used and tells TrainsManagerInterface which controls to show. On
 * enable it reads the train name from TrainColor, subscribes to the selection and UpdatePrices
 * events and runs the check at once. The checks run from CheckStandart (level, purchase) to
 * CheckAllParams (limited offer, repair) to CheckDamageTrain (VIP, damage). Each path ends in one
 * LevelTrainEvent or RepairTrainEvent call. Player level is curLevel plus one, so a curLevel of 4
 * meets TargetLevel 5.
 */
using UnityEngine;

public class TrainLocker : MonoBehaviour
{
    public int TargetLevel;
    public int TargetSilver;
    public int TargetGold;

    public bool NeedOnlyLevel;
    public bool FreeTrain;
    public bool LimitedTrain;
    public int targetRewards = 10;


    private int LevelPlayer;
    private string NameTrain;


    void OnEnable()
    {
        // The name must be read first because CheckTrain below uses it. Without a TrainColor on
        // this object, this line throws.
        NameTrain=GetComponent<TrainColor>().trainName;
        if(TrainUISpawner.Instance!=null)
        {
            TrainUISpawner.Instance.eventSelect.AddListener(OnClickResult);
        }
        CheckTrain();
        // UpdatePrices re-runs the whole check while the object stays enabled.
        EventAgregator.AddListener("UpdatePrices", CheckTrain);
    
    }

    void Start()
    {

    }

    void OnDisable()
    {
        if(TrainUISpawner.Instance!=null)
        {
            TrainUISpawner.Instance.eventSelect.RemoveListener(OnClickResult);
        }
        EventAgregator.RemoveListener("UpdatePrices", CheckTrain);
    }

  
    public void OnClickResult(int i)
    {

    }

    /// <summary>
    /// Free trains are open. Others need both the level and a recorded purchase; for example,
    /// TargetLevel 3 with curLevel 1 gives level 2 and returns false. No UI is touched here.
    /// </summary>
    public bool IsOpen()
    {
        if (!FreeTrain)
        {
            LevelPlayer = StatisticPlayer.Instance.curLevel+1;

            if (LevelPlayer >= TargetLevel)
            {
                if (Stats.IsTrainBuyed(NameTrain))
                {
                    return true;
                }
                else
                {
                    return false;
                }
  
            }
            return false;
        }
        else
        {
            return true;
        }
    }

    public void CheckTrain()
    {

        // An empty name is only logged, and no UI state changes.
        if (NameTrain!=string.Empty)
        {
            if (TrainsManagerInterface.Instance != null)
            {
                TrainsManagerInterface.Instance.NameTrain = NameTrain;
            }
            CheckStandart();
            
        }
        else
        {
            Debug.LogError("WTF?");
           
        }

    }

    void CheckStandart()
    {

        // Nothing runs without a RepairManager. A paid train below its level shows the lock. At or
        // above its level, an unbought train shows the prices and the buy button, while a bought
        // train goes on to CheckAllParams, as free trains do.
        if (RepairManager.Instance != null)
        {
            RepairManager.Instance.NameTrain = NameTrain;

            if (!FreeTrain)
            {

                LevelPlayer = StatisticPlayer.Instance.curLevel+1;

             

                if (LevelPlayer >= TargetLevel)
                {
                    //Открыт по уровню
                    if (Stats.IsTrainBuyed(NameTrain))
                    {
                        //Куплен
                        CheckAllParams();
                    }
                    else
                    {
                        //Не куплен
                        TrainsManagerInterface.Instance.SetPricesLevelTrain(TargetGold, TargetSilver);
                        TrainsManagerInterface.Instance.LevelTrainEvent(true, false, TargetLevel);
                 
                        
                    }

                }
                else
                {
                    //Закрыто по уровню
                    TrainsManagerInterface.Instance.LevelTrainEvent(false, false, TargetLevel);
                }

            }
            else
            {
                //Если бесплатный - то смотрим остальное
                CheckAllParams();
            }
    }


    }


   

    public void CheckAllParams()
    {
        // Limited trains stop here with level 999, which keeps the lock window closed. They get
        // access only while sales are shown.
        if (LimitedTrain)
        {
            if (!SalesManager.Instance.showSales)
            {
                TrainsManagerInterface.Instance.LevelTrainEvent(false, false, 999);
            }
            else
            {
                TrainsManagerInterface.Instance.LevelTrainEvent(false, true, 999);
            }
            return;
        }

        // A train under repair shows the timer unless the player owns VIP or no store manager
        // exists; in both of those cases the damage is cleared instead.
        if (Stats.RepairProccess(NameTrain))
        {
            //Если ремонтируется
            //Если вип - то пропускаем...
            if (PELLATORStoreManager.Instance != null && !PELLATORStoreManager.Instance.FindItemByID("vip").bought)
            {
                TrainsManagerInterface.Instance.RepairTrainEvent(false, false, true);

                RepairManager.Instance.OpenTimer();
            }
            else
            {
                ResetDamage();
         
            }
        
        }
        else
        {
            //Если не ремонтируется, то
            CheckDamageTrain();
        }


    }


    /// <summary>
    /// When a store manager exists, owning VIP clears damage outright. Damage at or above
    /// MaxDamageTrain shows full repair, and lower positive damage shows partial repair (e.g. 40
    /// against 100). Zero damage grants access unless the train is flagged as damaged.
    /// </summary>
    public void CheckDamageTrain()
    {

        if (PELLATORStoreManager.Instance != null)
        {
            if (PELLATORStoreManager.Instance.FindItemByID("vip").bought)
            {
                ResetDamage();
                return;
            }
        }

        if (Stats.GetDamageTrain(NameTrain) > 0)
        {
            if (Stats.GetDamageTrain(NameTrain) >= TrainsManagerInterface.Instance.MaxDamageTrain)
            {
                //Если поломки есть и они больше порогового значения
                TrainsManagerInterface.Instance.RepairTrainEvent(true, false, false);
            }
            else
            {
                //Если больше нуля и меньше порогового значения
                TrainsManagerInterface.Instance.RepairTrainEvent(false,true, false);
            }
       
        }
        else
        {

            if (!Stats.GetDamaged(NameTrain))
            {
                
                //Если поломок нет, то выводим ещё инфу по уровню
                TrainsManagerInterface.Instance.LevelTrainEvent(false, true, TargetLevel);
            }
            else
            {
                //Если был сломан полностью
                TrainsManagerInterface.Instance.RepairTrainEvent(true, false, false);
            }



        }

    }

    /// <summary>
    /// Restores speed, zeroes damage and clears the repair flag before showing the train as
    /// accessible.
    /// </summary>
    public void ResetDamage()
    {
        Stats.ResetMaxSpeed(NameTrain);
        Stats.ResetDamageTrain(NameTrain);
        Stats.SetRepair(NameTrain, false);
        TrainsManagerInterface.Instance.LevelTrainEvent(false, true, TargetLevel);
    }
}

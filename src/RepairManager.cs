using System;
using UnityEngine;
using UnityEngine.UI;

// Ремонт изношенного поезда: бесплатно по таймеру или сразу за золото (золото и ускоряет идущий ремонт).
public class RepairManager : MonoBehaviour
{
    public static RepairManager Instance;

    [HideInInspector]
    public string NameTrain;

    [Header("Сколько минут длится ремонт:")]
    public int RepairMinutes = 60;
    [Header("Цена мгновенного ремонта (золото):")]
    public int PriceGold = 10;
    public Text TimerText;

    void Awake()
    {
        Instance = this;
    }

    //Начать ремонт по таймеру
    public void StartRepair()
    {
        SoundPlayer.Instance.PlayClick();
        Stats.SetRepair(NameTrain, true);
        PlayerPrefsHelper.SetString("repairEnd" + NameTrain, DateTime.Now.AddMinutes(RepairMinutes).Ticks.ToString());
        EventAgregator.Invoke("UpdatePrices");
    }

    //Починить сразу за золото
    public void RepairGold()
    {
        if (Stats.Gold >= PriceGold)
        {
            Stats.Gold -= PriceGold;
            if (ShopSubway.Instance != null)
            {
                ShopSubway.Instance.AnimationCoins();
            }
            SoundPlayer.Instance.Play("coins");
            FinishRepair();
        }
        else
        {
            SoundPlayer.Instance.Play("ticket_negative");
            MenuController.Instance.OpenShopPage(0);
        }
    }

    //Показывает, сколько осталось; по окончании поезд исправен
    public void OpenTimer()
    {
        CancelInvoke("Tick");
        InvokeRepeating("Tick", 0f, 1f);
    }

    void Tick()
    {
        if (!Stats.RepairProccess(NameTrain))
        {
            CancelInvoke("Tick");
            return;
        }
        TimeSpan left = new DateTime(long.Parse(PlayerPrefsHelper.GetString("repairEnd" + NameTrain, "0"))) - DateTime.Now;
        if (left.TotalSeconds <= 0)
        {
            FinishRepair();
            return;
        }
        TimerText.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }

    void FinishRepair()
    {
        CancelInvoke("Tick");
        Stats.ResetMaxSpeed(NameTrain);
        Stats.ResetDamageTrain(NameTrain);
        Stats.SetRepair(NameTrain, false);
        PlayerPrefsHelper.DeleteKey("repairEnd" + NameTrain);
        EventAgregator.Invoke("UpdatePrices");
    }
}

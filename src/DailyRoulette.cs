using UnityEngine;
using UnityEngine.UI;

// Ежедневная рулетка: итог прокрутки (валюта, сумма, множитель) и выдача приза
public class DailyRoulette : MonoBehaviour
{
    public static DailyRoulette Instance;

    [Header("Карточка выпавшего приза:")]
    public Text ResultCard;

    [Header("Окно итога рулетки:")]
    public GameObject FinalWindow;

    [Header("Кнопки рулетки на мэйнскрине (время розыгрыша):")]
    public RewardMenu rewardMenu;

    [HideInInspector]
    public string TargetValute;
    [HideInInspector]
    public int ResultKoef = 1;
    [HideInInspector]
    public int ResultGold;
    [HideInInspector]
    public int ResultSilver;

    void Awake()
    {
        Instance = this;
    }

    //Конец прокрутки (onFinished анимации рулетки)
    public void ShowResult()
    {
        FinalWindow.SetActive(true);
    }

    //Забрать приз
    public void TakePrize()
    {
        ShopSubway.Instance.SetDailyBonus(ResultGold * ResultKoef, ResultSilver * ResultKoef);
        ResultGold = 0;
        ResultSilver = 0;
        ResultKoef = 1;
        rewardMenu.ConfirmRoulette();
        FinalWindow.SetActive(false);
    }
}

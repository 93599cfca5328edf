/*
 * Holds designer-set reward amounts as a scene singleton: per-day gold and silver for the
 * seven-day streak, a special gold prize, and payouts for three mission tiers.
 */
using UnityEngine;

public class DailyScoresManager : MonoBehaviour
{
    public static DailyScoresManager Instance;

    [Header("Сколько ежедневно разыгрываем золота (от 1 до 7 дня):")]
    public int[] DailyGold;
    [Header("Сколько ежедневно разыгрываем серебра (от 1 до 7 дня):")]
    public int[] DailySilver;

    [Header("Спец-приз в золотых:")]
    public int SpecialPrizeGold;

    [Header("Сколько даем за ежедневные миссии 1 типа:")]
    public int DailyEasyMsn;
    [Header("Сколько даем за ежедневные миссии 2 типа:")]
    public int DailyMediumMsn;
    [Header("Сколько даем за ежедневные миссии 3 типа:")]
    public int DailyHardMsn;

    void Awake()
    {
        Instance = this;
    }
}

/*
 * Picks the daily prize at random and passes it to the shop. SetRandomPrize rolls 0 to 99. At
 * streak positions 5 and 6, a roll above 80 gives the special gold prize; every other case uses
 * the usual split, where a roll above 50 gives that day's gold amount and the rest give silver.
 * Each branch records the amount, the currency name and a sprite index, which GetImagePrize and
 * GetTextPrize later return.
 */
using UnityEngine;

public class DailyRandom : MonoBehaviour
{
    public static DailyRandom Instance;
    [Header("Варианты картинок призов (0 - Серебро, 1 - Золото, 2 - Спешл")]
    public Sprite[] ImagePrize;

    [Header("Рандомное решение:")]
    public int RandomChoice;

    [HideInInspector]
    public int PrizeSilver;
    [HideInInspector]
    public int PrizeGold;

    public enum State
    {
        Gold,
        SilverPrize,
        SuperPrize
    }

    public State StateReward;
    string NamePrize;

    [HideInInspector]
    public string valuta;

    void Start()
    {
        Instance = this;
        this.PrizeSilver = 0;
        this.PrizeGold = 0;
    }

    public void SetRandomPrize()
    {
        // Random.Range with integer arguments excludes the upper bound, so RandomChoice is between
        // 0 and 99.
        RandomChoice = Random.Range(0, 100);
        if (DailyBonusManager.curRewardNumber == 5 || DailyBonusManager.curRewardNumber == 6)
        {
            RandomSpecialPrize();
        }
        else
        {
            RandomUsualPrize();
        }
    }

    void RandomUsualPrize()
    {
        // Rolls 51 to 99 give gold and rolls 0 to 50 give silver, so silver wins 51 times out of
        // 100.
        if (RandomChoice > 50)
        {
            this.PrizeGold = DailyScoresManager.Instance.DailyGold[DailyBonusManager.curRewardNumber];
            this.PrizeSilver = 0;
            StateReward = State.Gold;
            NamePrize = string.Empty + DailyScoresManager.Instance.DailyGold[DailyBonusManager.curRewardNumber];
            ShopSubway.Instance.SetDailyBonus(this.PrizeGold, 0);
            this.valuta = Localizator.GetString("Gold");
            // RandomChoice is overwritten with the sprite index (0 silver, 1 gold, 2 special),
            // matching the order of ImagePrize.
            RandomChoice = 1;
        }
        else
        {
            this.PrizeGold = 0;
            this.PrizeSilver = DailyScoresManager.Instance.DailySilver[DailyBonusManager.curRewardNumber];
            StateReward = State.SilverPrize;
            RandomChoice = 0;
            NamePrize = string.Empty + DailyScoresManager.Instance.DailySilver[DailyBonusManager.curRewardNumber];
            ShopSubway.Instance.SetDailyBonus(0, this.PrizeSilver);
            this.valuta = Localizator.GetString("Silver");
        }
    }

    void RandomSpecialPrize()
    {
        CDebug.Log("SPECIAL !!!", null);
        if (RandomChoice > 80)
        {
            this.PrizeGold = DailyScoresManager.Instance.SpecialPrizeGold;
            RandomChoice = 2;
            StateReward = State.SuperPrize;
            NamePrize = string.Empty + (DailyScoresManager.Instance.SpecialPrizeGold);
            ShopSubway.Instance.SetDailyBonus(this.PrizeGold, 0);
            this.valuta = Localizator.GetString("Gold");
        }
        else
        {
            // A roll of 80 or below reuses the same roll for the usual prize, so on special days
            // gold needs a roll of 51 to 80.
            RandomUsualPrize();
        }
    }

    public Sprite GetImagePrize()
    {
        // Returns a sprite index only after SetRandomPrize has replaced the roll with 0, 1 or 2.
        return ImagePrize[RandomChoice];
    }

    public string GetTextPrize()
    {
        return NamePrize;
    }

}

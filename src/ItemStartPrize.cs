/*
 * Writes a prize amount into a label once at start, chosen by the card type.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemStartPrize : MonoBehaviour {

    public enum Type { 
        Silver,
        Gold,
        Special
    }

    public Type typeCard;

    public Text text;

	void Start () {
        // Silver and Gold read the entry for the current day from their daily tables, indexed by
        // DailyBonusManager.curRewardNumber; Special shows the fixed SpecialPrizeGold.
        switch (typeCard) { 
            case Type.Silver:{
                text.text = "" + DailyScoresManager.Instance.DailySilver[DailyBonusManager.curRewardNumber];
                    break;
                }
            case Type.Gold:
                {
                    text.text = "" + DailyScoresManager.Instance.DailyGold[DailyBonusManager.curRewardNumber];
                    break;
                }
            case Type.Special:
                {
                    text.text = "" + DailyScoresManager.Instance.SpecialPrizeGold;
                    break;
                }
        }      
	}
}

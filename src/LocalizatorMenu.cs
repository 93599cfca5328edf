/*
 * On start, reads the player's current level, asks UtilSkill for the next-rank value and shows it
 * in NewRank after the localized "levelUp" text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizatorMenu : MonoBehaviour
{
    public Text NewRank;
    public Text Zvanie;


    private int curLvl;

    private void Start()
    {
        curLvl = StatisticPlayer.Instance.curLevel;
        var nextRank = UtilSkill.Instance.HowNextRank(curLvl);

        NewRank.text = string.Empty + Localizator.GetString("levelUp") + nextRank;

        var curZvanie = StatisticPlayer.Instance.zvanie;
    }
}

/*
 * An asset holding the prize list for each level. OnValidate labels each entry by its 1-based
 * position. A context-menu command fills or refreshes the first 60 levels with gold and silver
 * amounts from an exponential formula.
 */
using UnityEngine;
using System.Collections.Generic;
 
[CreateAssetMenu(fileName = "LvlUpModel", menuName = "Models/LevelUP", order = 1)]
public class LvlUpModel : ScriptableObject {
 
 
    public PrizeGold baseGold;
    public PrizeSilver baseSilver;
 
    public List<LvlPrizes> lvlPrizes = new List<LvlPrizes>();
 
    private void OnValidate()
    {
        for (int i = 0; i < lvlPrizes.Count; i++)
        {
            lvlPrizes[i].name = (i + 1).ToString();
        }
    }
 
    [ContextMenu("FillSiverAndGold")]
    void FillSiverAndGold()
    {
        for (int i = 0; i < 60; i ++ ) {
            if (lvlPrizes.Count <= i)
            {
                LvlPrizes lvl = new LvlPrizes();
 
                LvlPrizes.Prize gold = new LvlPrizes.Prize();
                LvlPrizes.Prize siver = new LvlPrizes.Prize();
 
                gold.prize = baseGold;
                siver.prize = baseSilver;
 
                siver.count = BalanceFormul(i, 5, 1.1f);
                gold.count = BalanceFormul(i, 2, 1.07f);
 
                lvlPrizes.Add(lvl);
                lvl.prizes.Add(gold);
                lvl.prizes.Add(siver);
            }
            else
            {
                // Existing levels are expected to hold gold at index 0 and silver at index 1, the
                // same order in which new entries are built. Entries past index 59 are left as
                // they are.
                lvlPrizes[i].prizes[0].prize = baseGold;
                lvlPrizes[i].prizes[1].prize = baseSilver;
 
                lvlPrizes[i].prizes[0].count = BalanceFormul(i, 2, 1.07f);
                lvlPrizes[i].prizes[1].count = BalanceFormul(i, 5, 1.1f);
 
 
 
            }
        }
        OnValidate();
 
    }
    private int BalanceFormul(int numLevel, int baseValue, float koef)
    {
        // Computes base × koef^(level − 1), truncated. For i = 10, silver is 5 × 1.1^9 ≈ 11.79,
        // which gives 11. For i = 0, silver is 5 / 1.1 ≈ 4.5, which gives 4.
        return (int)(baseValue* Mathf.Pow(koef, (numLevel -1)));
    }
 
    [System.Serializable]
    public class LvlPrizes
    {
        [HideInInspector]
        public string name;
 
        public List<Prize> prizes = new List<Prize>();
[System.Serializable]
        public class Prize
        {
            public basePrize prize;
 
            public int count;
 
        }
    }
}

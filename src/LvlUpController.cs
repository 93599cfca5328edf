/*
 * Totals the prizes for a range of levels and hands them to the view. LevelUpListener turns a
 * count of levels gained into list indices, and LvlUp merges each level's prizes into one list,
 * one entry per prize.
 */
using System.Collections.Generic;
using UnityEngine;
 
public class LvlUpController : MonoBehaviour
{
 
    public static LvlUpController Instance;
 
    public LvlUpModel model;
    public LvlUpView view;
    List<LvlUpModel.LvlPrizes.Prize> prizes = new List<LvlUpModel.LvlPrizes.Prize>();
 
    public LvlUpController()
    {
    }
 
    void Start ()
    {
        Instance = this;
    }
    [ContextMenu("Test")]
    void test()
    {
        LvlUp(31, 32);
    }
 
    void OnEnable()
    {
        EventAgregator.AddListener("LevelUp", LevelUpListener);
    }
 
    void OnDisable()
    {
        EventAgregator.RemoveListener("LevelUp", LevelUpListener);
    }
 
    private void LevelUpListener(object levelsGained)
    {
        // levelsGained is the number of levels just gained. Level 5 after gaining 2 gives old 3 and
        // LvlUp(4, 6), which sums lvlPrizes[4] and lvlPrizes[5].
        int oldLevel = Stats.Level - (int)levelsGained ;
        int nowLevel = Stats.Level ;
 
        Debug.Log("oldLevel = "+ oldLevel);
        Debug.Log("nowLevel = " + nowLevel);
 
        LvlUp(oldLevel + 1, nowLevel + 1);
    }
 
    public void LvlUp(int from, int to)
    {
        prizes.Clear();
        for (int i = from; i < to; i++)
        {
            foreach (LvlUpModel.LvlPrizes.Prize p in model.lvlPrizes[i].prizes)
            {
                // Entries with the same prize are merged. A copy is stored, so the += below never
                // changes counts in the model asset.
                LvlUpModel.LvlPrizes.Prize existing = prizes.Find(delegate(LvlUpModel.LvlPrizes.Prize pr)
                {
                    return (pr.prize == p.prize);
                });
                if (existing == null)
                {
                    LvlUpModel.LvlPrizes.Prize newPrice = new LvlUpModel.LvlPrizes.Prize();
                    newPrice.prize = p.prize;
                    newPrice.count = p.count;
                    prizes.Add(newPrice);
                }
                else
                {
                    existing.count += p.count;
                }
            }
        }
        view.Activate(from, to, prizes);
    }
}

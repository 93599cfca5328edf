/*
 * Turns accumulated experience into levels and rank indices using IntervalMain, the experience
 * threshold for each of levels 0 to 59. QuickRes moves Stats.Level to the first level whose
 * threshold exceeds Stats.Exp and raises LevelUp with the number of levels gained. The rank
 * helpers store a rank index from intervalsForPers in the persImage pref. Instance exists only
 * while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilSkill : MonoBehaviour
{
    public static UtilSkill Instance;
    int tempScore = 0;
    int tempRes = 0;

    public bool Game = false;

    public float[] lvlCur = new float[60];
    public bool lvlUpGame = false;

    /// <summary>
    /// coef smooth expirence for higher levels
    /// </summary>
    public float MiddlePassCount;
    public float[] DifficultLevel;
    public float[] IntervalMain;

    /// <summary>
    /// First level of each rank 0 to 3. StatisticPlayer uses the same numbers for its rank images.
    /// </summary>
    int[] intervalsForPers = new int[] { 0, 14, 39, 59 };

    private void OnEnable()
    {
        Instance = this;
    }

    private void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// Rebuilds the table from the editor context menu. Each threshold is (previous +
    /// MiddlePassCount * DifficultLevel[i]) * 1.015, so previous 100, MiddlePassCount 10 and
    /// DifficultLevel 2 give 121.8.
    /// </summary>
    [ContextMenu("CheckNewInterval")]
    public void CheckNewInterval()
    {
        float result = 0f;
        for (int i = 0; i < 60; ++i)
        {
            if (i == 0)
            {
                IntervalMain[0] = 0;
            }
            else
            {
                IntervalMain[i] = (IntervalMain[i - 1] + MiddlePassCount * DifficultLevel[i]) * 1.015f;
                result += IntervalMain[i];
                Debug.Log("result");
            }
        }
    }

    [ContextMenu("CheckInterval")]
    public void Check()
    {
        Balance(0, 15, 20, 2, 1);
        Balance(15, 30, 30, 2, 1);
        Balance(30, 45, 40, 2, 1);
        Balance(45, 60, 55, 2, 1);


    }
    /// <summary>
    /// Fills lvlCur[i] with ((i + 1) + y)^z + b. In Check, level 0 gets 21² + 1 = 442.
    /// </summary>
    void Balance(int beg, int end, int y, int z, int b)
    {
        for (int i = beg; i < end; i++)
        {
            float t = (i + 1) + y;
            //возводим в Pow
            t = Mathf.Pow(t, z);
            lvlCur[i] = t + b;
        }
    }
    void Res(int a, int b, int intervalA, int intervalB)
    {
        float step = 0;

        for (int i = a; i < b; i++)
        {
            step++;
            lvlCur[i] = Mathf.Lerp(intervalA, intervalB, (step) * 1 / (b - a));
        }
    }

    public void QuickRes(int curLevel)
    {
        Debug.Log("Stats EXP = " + Stats.Exp);
        tempScore = Stats.Exp;
        int oldLevel = Stats.Level;

        // чекаем всю таблицу опыта в поисках интервала в который попала результирующая сумма опыта
        for (int i = curLevel; i < 60; ++i)
        {
            // When the table ascends, experience above the last threshold never meets the check
            // below, so the loop runs out with Stats.Level at 59.
            if (tempScore > IntervalMain[59])
            {
                Stats.Level = i;
            }

            // находим нужный интервал, присваиваем
            if (tempScore < IntervalMain[i])
            {
                Stats.Level = i;
                ChangePersMenu(i);
                lvlUpGame = true;
                break;
            }

        }
        if (Stats.Level > oldLevel)
        {
            EventAgregator.Invoke("LevelUp", Stats.Level - oldLevel);
        }
    }
    /// <summary>
    /// Keeps the last rank whose first level is at most index, e.g. index 40 gives rank 2, and
    /// forwards it to WinLoosePers only while Game is set.
    /// </summary>
    public void ChangeImagePers(int index)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (index >= intervalsForPers[i])
            {
                tempRes = i;
                PlayerPrefsHelper.SetInt("persImage", i);
            }
            else
            {
                break;
            }
        }
        if (Game) WinLoosePers.Instance.ChangePers(tempRes);
    }
    public void ChangePersMenu(int index)
    {
        for (int i = 0; i < 4; ++i)
        {
            if (index >= intervalsForPers[i])
            {
                tempRes = i;
                PlayerPrefsHelper.SetInt("persImage", i);
            }
            else
            {
                break;
            }
        }
    }

    [ContextMenu("SetExp")]
    public void SetNewTest()
    {
        Stats.Level = Stats.Level + 5;
        CDebug.Log("Level=" + Stats.Level);
    }
    /// <summary>
    /// Sets Exp to exactly the threshold of the level, raised first when levelup is true, then
    /// refreshes the profile and screen. The level must stay within 0 to 59.
    /// </summary>
    public void SetNewExp(int IncrementLevel, bool levelup)
    {
        if (levelup)
        {
            Stats.Level = Stats.Level + IncrementLevel;
        }
        Stats.Exp = (int)Instance.IntervalMain[Stats.Level];
        StatisticPlayer.Instance.UpdateUserInfo();
        StatisticPlayer.Instance.UpdateInformation();
    }
    /// <summary>
    /// Returns the one-based level at which the next rank begins: index 5 gives 15, index 20 gives
    /// 40, and index 39 or more gives 60.
    /// </summary>
    public int HowNextRank(int index)
    {
        int result = 15;
        for (int i = 1; i < 3; ++i)
        {
            if (index >= intervalsForPers[i])
            {
                if (i != 3)
                {
                    result = intervalsForPers[i + 1] + 1;
                }
                else
                {
                    result = 60;
                }
            }
        }
        return result;
    }

}

/*
 * Counts passengers and penalty points for a level and turns their ratio into a rating of one to
 * three stars.
 */
using UnityEngine;

public class LevelProgress : MonoBehaviour {
    public int            totalPassangersCount;
    public float badPoints;

    // Use this for initialization
    void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void AddPassanger()
    {
        totalPassangersCount++;
    }

    public void AddBadPoints(float count)
    {
        badPoints += count;
    }

    /// <summary>
    /// Stars come from passengers times 100 divided by badPoints: 3 at 10 or more, 2 at 5 or more,
    /// otherwise 1. With zero penalties, badPoints becomes float.Epsilon, so any passenger gives 3
    /// stars. For example, 2 passengers and 30 points give about 6.7, which is 2 stars.
    /// </summary>
    public int CalculateStars()
    {
        if (badPoints == 0)
        {
            badPoints = float.Epsilon;
        }
        var result = totalPassangersCount*100;
        if((result/badPoints) >= 10f)
        {
            return 3;
        }
        else if ((result / badPoints) >= 5f)
        {
            return 2;
        }
        else
        {
            return 1;
        }
    }
}

/*
 * Decides on each enable whether the sale window is shown and which start button it carries.
 * OnEnable rebuilds the inspector start and end dates as midnight DateTimes and compares them with
 * the local clock. The window is hidden once the end date has passed, every listed in-app item is
 * bought, or it was shown the previous time. A PlayerPrefs flag records each decision, so while
 * the sale runs, showings alternate from one enable to the next.
 */
using UnityEngine;

public class SaleWindow : MonoBehaviour {

    public GameObject view;

    public GameObject btnBeforeStart;

    public GameObject btnAfterStart;



    public int yearStart;

    public int monthStart;

    public int dayStart;



    public int yearEnd;

    public int monthEnd;

    public int dayEnd;



    public string[] inappsId;



    /// <summary>
    /// Builds local time truncated to whole seconds by rebuilding it without the millisecond part.
    /// </summary>
    private System.DateTime Now() {
        System.DateTime dateTime = System.DateTime.Now;

        dateTime = new System.DateTime(dateTime.Year,
            System.DateTime.Now.Month,
            System.DateTime.Now.Day,
            System.DateTime.Now.Hour,
            System.DateTime.Now.Minute,
            System.DateTime.Now.Second);
        return dateTime;
    }


    private System.DateTime Current;

    void OnEnable()
    {

        iMonth = new System.DateTime(yearEnd, monthEnd, dayEnd, 0,0,0);

        dateStart = new System.DateTime(yearStart, monthStart, dayStart, 0, 0, 0);


        // Positive remaining time means the sale has not started. For example, a start at midnight
        // tomorrow checked at 18:00 today gives 6 hours, so the before-start button is shown.
        System.TimeSpan timeTmp = dateStart - Now(); ;
        if (timeTmp.TotalSeconds > 0)
        {
            btnBeforeStart.SetActive(true);
            btnAfterStart.SetActive(false);
        }
        else
        {
            //Она уже идет
            btnBeforeStart.SetActive(false);
            btnAfterStart.SetActive(true);
        }
        System.TimeSpan time = iMonth - Now();
        // Exactly zero seconds to the end satisfies neither condition, so the view and the flag
        // keep their previous state.
        if (time.TotalSeconds<0 || AllInappsBought() || IsPreviosShowing()) {
            view.SetActive(false);
            PlayerPrefsHelper.SetInt("SaleIsPreviosShowing", 0);
        } else if (time.TotalSeconds > 0 && !AllInappsBought() && !IsPreviosShowing()) {
            view.SetActive(true);
            PlayerPrefsHelper.SetInt("SaleIsPreviosShowing", 1);
        }
    }

    /// <summary>
    /// Returns true only when the store manager exists and every id in inappsId is marked bought.
    /// With no store manager it returns false, and an empty inappsId yields true.
    /// </summary>
    private bool AllInappsBought() {
        if (PELLATORStoreManager.Instance) {
            bool allBought = true;
            foreach (string s in inappsId) {
                allBought &= PELLATORStoreManager.Instance.FindItemByID(s).bought;
            }
            return allBought;
        } else {
            return false;
        }
    }

    private bool IsPreviosShowing() {
        return PlayerPrefsHelper.GetInt("SaleIsPreviosShowing", 0) == 1;
    }


    private System.DateTime iMonth;

    private System.DateTime dateStart;

    void Start () {

    }

	void CheckTime () {
		
	}
    
    void OnDisable()
    {
       
    }
}

/*
 * Counts enables in NumRated until the count reaches ShowRateNum, then arms OpenWindow and sets
 * Rated so counting stops. TryOpenRateUs shows the window once for each time it is armed. Later
 * resets the count and clears Rated, so the cycle starts over; NoThanks sets Rated to end it. With
 * ShowRateNum 3, enables one to three raise the count from 0 to 3 and the fourth arms the window.
 */
using UnityEngine;

public class RateUsPromo : MonoBehaviour {

    [Header("На какой раз показываем окно:")]
    public int ShowRateNum;

    public GameObject RateWindow;

    public string urlLink;

    public int temp;

    public bool OpenWindow;

    void OnEnable()
    {
        if(!PlayerPrefsHelper.HasKey("Rated"))
        {
            CheckRate();
        }
    }

    public void CheckRate()
    {
        if(PlayerPrefsHelper.GetInt("NumRated", 0) < ShowRateNum)
        {
            temp = PlayerPrefsHelper.GetInt("NumRated", 0);
            temp++;
            PlayerPrefsHelper.SetInt("NumRated", temp);
        }
        else
        {
            temp = PlayerPrefsHelper.GetInt("NumRated", 0);
            temp++;
            OpenWindow = true;
            PlayerPrefsHelper.SetInt("NumRated", temp);
            PlayerPrefsHelper.SetBool("Rated", true);
        }
    }

    public void Later()
    {
        PlayerPrefsHelper.SetInt("NumRated", 0);
        PlayerPrefsHelper.DeleteKey("Rated");
    }

    public void NoThanks()
    {
        PlayerPrefsHelper.SetBool("Rated", true);
    }

    public void OpenURL()
    {
        Application.OpenURL(urlLink);
        RateWindow.SetActive(false);
    }

    public void TryOpenRateUs()
    {
        if (OpenWindow)
        {
            OpenWindow = false;
            RateWindow.SetActive(true);
        }
    }
}

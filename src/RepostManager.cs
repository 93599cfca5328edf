/*
 * Builds a shareable copy of the trips graph. SetData copies dates, slider values, value labels
 * and the max label from the input graph into the repost graph, writes the total-trips line and
 * shows the chosen character image. A second later Open asks VSSHARE for a screenshot. SetBtn
 * shows or hides the repost button and adds or removes the callback that opens the share button
 * once the screenshot exists.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

using TalroDor.SharingSystem;

public class RepostManager : MonoBehaviour
{
    public Text[] InputDates;
    public Text[] RepostDates;

    public Slider[] InputTrips;
    public Slider[] RepostTrips;

    public Text InputMax;
    public Text RepostMax;

    public Text[] InputHandleData;
    public Text[] RepostHandleData;

	public GameObject[] Pers_Images;

	public Text TotalTrips;
    public GameObject RepostBtn;
    public static RepostManager Instance;

    void Start()
    {
        Instance = this;
    }

    public void SetData()
    {
        // The repost arrays and the other input arrays need at least as many entries as
        // InputDates.
        for (int i = 0; i < InputDates.Length; i++)
        {
            RepostDates[i].text = InputDates[i].text;
            RepostTrips[i].value = InputTrips[i].value;
            RepostHandleData[i].text = InputHandleData[i].text;
        }
        RepostMax.text = InputMax.text;
		string CurTrips = Localizator.GetString ("ShareTrips");
		CurTrips = CurTrips.ToUpper ();
		TotalTrips.text = string.Empty + CurTrips + " : <color=#ffa500ff>" + Stats.Trips + "</color>";

		foreach (var persImage in Pers_Images)
		{
			persImage.SetActive (false);
		}
		// The saved "persImage" index, 0 by default, picks the one image left visible and must lie
		// within Pers_Images.
		Pers_Images [PlayerPrefsHelper.GetInt ("persImage", 0)].SetActive (true);
        Invoke("Open", 1f);
    }

    void OnScreenShotTakenDelegate(Texture2D screen)
    {
        VSSHARE.DOOpenScreenshotButton();
    }

    void Open()
    {
        VSSHARE.DOTakeScreenShot();
    }

    public void SetBtn(bool res)
    {
        if (res)
        {
            // Each true call adds another subscription and each false removes one, so two true
            // calls in a row open the share button twice per screenshot.
            VSSHARE.OnScreenshotTaken += OnScreenShotTakenDelegate;
        }
        else
        {
            VSSHARE.OnScreenshotTaken -= OnScreenShotTakenDelegate;
        }
        RepostBtn.SetActive(res);
    }

    public void SetButton()
    {
        RepostBtn.SetActive(true);
        Debug.Log("SetButton");
    }
}

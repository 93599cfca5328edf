/*
 * Shows a different loading-screen fact on each run. Awake advances a counter saved in
 * PlayerPrefs, Start hides both texts and fades them in, and the localized strings are filled in
 * shortly afterwards.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
 
public class SubwayFactsUI : MonoBehaviour
{
    public Text Main;
    public Text Fact;
    public float durationLerp;
 
    private Color finalFact;
    private Color finalMain;
 
    private int numFact;
 
    private void Awake()
    {
        numFact = PlayerPrefs.GetInt("numFact", 1);
        // Keeps the number between 1 and 7: a stored 8 restarts at 1, so successive runs cycle
        // from fact1 to fact7.
        if(numFact > 7)
        {
            numFact = 1;
        }
 
        PlayerPrefs.SetInt("numFact", numFact + 1);
        PlayerPrefs.Save();
    }
 
    private void Start()
    {
        finalFact = Fact.color;
        finalMain = Main.color;
       
        Fact.color = Color.clear;
        Main.color = Color.clear;
        StartCoroutine("Lerp");
 
        Invoke("Loc", 0.2f);
    }
 
    void Loc()
    {
        Main.text = "" + Localizator.GetString("didyouknow");
        Fact.text = "" + Localizator.GetString("fact" + numFact);
    }
 
    IEnumerator Lerp()
    {
        float endTime = Time.time + durationLerp;
        Color initial = Fact.color;
 
        while (Time.time < endTime)
        {
            // The weight rises from 0 to 1. With durationLerp 2, after 0.5 s the remaining 1.5/2 =
            // 0.75 gives a weight of 0.25.
            float lerpTime = (endTime - Time.time) / durationLerp;
            lerpTime = 1 - lerpTime;
            Fact.color = Color32.Lerp(initial, finalFact, lerpTime);
            Main.color = Color32.Lerp(initial, finalMain, lerpTime);
            yield return null;
        }
        Fact.color = finalFact;
        Main.color = finalMain;
    }
}

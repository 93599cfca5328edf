/*
 * Fills the name field and its placeholder with the stored player name, or shows a localized
 * "EnterName" prompt when no "namePlayer" key exists. SetInfo saves the typed text to
 * Stats.NamePlayer, and both it and Start report the name to analytics.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class InputName : MonoBehaviour
{
    public Text inputName;
    public Text placeHolder;
    public InputField inputParam;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefsHelper.HasKey("namePlayer"))
        {
            placeHolder.text = string.Empty + Stats.NamePlayer;
            inputName.text = string.Empty + Stats.NamePlayer;
        }
        else
        {
            placeHolder.text = string.Empty + Localizator.GetString("EnterName") + "...";
        }
        AnalyticsGame.ProfileNameSet();
    }

    public void SetInfo()
    {
        Stats.NamePlayer = inputName.text;
        AnalyticsGame.ProfileNameSet();
    }
}

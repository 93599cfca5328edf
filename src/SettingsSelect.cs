/*
 * Applies the quality level and screen resolution picked in two NGUI popup lists and saves both,
 * and Back resets the popups to the values in force. The resolution's popup index also indexes
 * WidthResolution and HeightResolution, so the popup must not list more entries than those arrays
 * hold.
 */
using UnityEngine;

public class SettingsSelect : MonoBehaviour
{
    public UILabel SettingsTitle;
    public UILabel VolumeTitle;
    public UILabel MusicLabel;
    public UILabel SoundLabel;
    public UILabel GraphicsTitle;
    public UILabel ResolutionLabel;
    public UILabel QualityLabel;
    public int[] WidthResolution = new int[10];
    public int[] HeightResolution = new int[10];
    public UIPopupList Qualitys;
    public UIPopupList Resolutions;
    int curResolutions;
    int curQuality;
    bool hasResolution;
    int saveRes;
    void Start()
    {
        hasResolution = false;
    }
    void Update()
    {

    }
    public void ApplySettings()
    {
        if (NMenu.Instance.State == NMenu.NMenuState.Settings)
        {
            // If no item matches the popup's value, the index from the previous apply stays (0 at
            // first); with duplicate items the last match wins.
            for(int i = 0; i < Resolutions.items.Count; i++)
            {
                if(Resolutions.value == Resolutions.items[i])
                {
                    curResolutions = i;
                    saveRes = i;
                }
            }
            for (int i = 0; i < Qualitys.items.Count; i++)
            {
                if (Qualitys.value == Qualitys.items[i])
                {
                    curQuality = i;
                }
            }
            QualitySettings.SetQualityLevel(curQuality, true);
            Screen.SetResolution(WidthResolution[curResolutions], HeightResolution[curResolutions], Screen.fullScreen);
            PlayerPrefsHelper.SetInt("Quality", curQuality);
            PlayerPrefs.SetInt("Resolution", curResolutions);
            PlayerPrefs.Save();
        }
    }

    public void Back()
    {
        // saveRes is the last applied index this session, 0 before any apply; quality is read back
        // from the live level.
        Resolutions.value = Resolutions.items[saveRes];
        Qualitys.value = Qualitys.items[QualitySettings.GetQualityLevel()];
    }
}

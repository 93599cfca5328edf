/*
 * Shows penalty warnings in up to two window slots. SetWarning maps a number from 0 to 5 to a
 * localized text and to the icon at the same index in IcnWarnings. It fills the first inactive
 * slot and drops the warning if both slots are open. The WarningType enum names only 0; other
 * warnings go through the int overload. Instance is set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class WarningWindow : MonoBehaviour
{
    public static WarningWindow Instance;

    public GameObject[] WarningWindows;
    public Image[] Icns;
    public Text[] Descriptions;

    public bool WarningShow;

    public Sprite[] IcnWarnings;

    public enum WarningType { zoneSpeed = 0 }

    public void SetWarning(WarningType type)
    {
        SetWarning((int)type);
    }

    void Start()
    {
        WarningWindow.Instance = this;
    }

    public void SetWarning(int numWarning)
    {
        string description = string.Empty;

        // For example, 3 gives the NervousSpeed text with the icon IcnWarnings[3].
        switch (numWarning)
        {
            case 0:
                description = Localizator.GetString("SpeedTick");
                break;
            case 1:
                description = Localizator.GetString("StationMiss");
                break;
            case 2:
                description = Localizator.GetString("WrongStopStation");
                break;
            case 3:
                description = Localizator.GetString("NervousSpeed");
                break;
            case 4:
                description = Localizator.GetString("StopTunnel");
                break;
            case 5:
                description = Localizator.GetString("ss_passdepot");
                break;
            // Any other number logs an error and leaves the text empty.
            default:
                description = string.Empty;
                Debug.LogError("Ошибка в списках причин на штрафы");
                break;
        }

        // Slot 0 is always tried first, so slot 1 fills only while slot 0 is showing.
        if (!WarningWindows[0].activeSelf)
        {
            SetWindow(IcnWarnings[numWarning], description, 0);
        }
        else
        {
            if (!WarningWindows[1].activeSelf)
            {
                SetWindow(IcnWarnings[numWarning], description, 1);
            }
        }
    }

    /// <summary>
    /// Icns, Descriptions and WarningWindows must line up by slot index.
    /// </summary>
    void SetWindow(Sprite inputImage, string inputText, int numWindow)
    {
        Icns[numWindow].sprite = inputImage;
        Descriptions[numWindow].text = inputText;
        WarningWindows[numWindow].SetActive(true);
    }
}

/*
 * Toggles the player train between autopilot and the stored speed control type, keeps the button
 * sprite matched to mode and language, and turns autopilot off on a "BrakeSpeed" event. The
 * "Autopilot" pref mirrors the mode so TryOff can test it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutopilotBtn: MonoBehaviour
{
    Button autopilotBtn;

    [SerializeField]
    private Sprite autopilotEnable;
    [SerializeField]
    private Sprite autopilotDisable;

    [SerializeField]
    private Sprite autopilotEnableRu;
    [SerializeField]
    private Sprite autopilotDisableRu;

    void Start()
    {
        autopilotBtn = GetComponent<Button>();
        // The sprite follows control changes from any source; the first call sets it for the mode
        // already active.
        Train.player.controlManager.onControlsChanged += CheckAutopilotEnable;
        CheckAutopilotEnable(Train.player.controlManager.GetControlsType());
    }

    void CheckAutopilotEnable(ControlManager.ControlsType type)
    {
        // Russian uses its own sprite pair; every other language gets the default pair.
        if(type == ControlManager.ControlsType.Autopilot)
        {
            if (Localizator.defaultLanguage == SystemLanguage.Russian)
            {
                autopilotBtn.image.sprite = autopilotEnableRu;
            }
            else
            {
                autopilotBtn.image.sprite = autopilotEnable;
            }
        }
        else
        {
            if (Localizator.defaultLanguage == SystemLanguage.Russian)
            {
                autopilotBtn.image.sprite = autopilotDisableRu;
            }
            else
            {
                autopilotBtn.image.sprite = autopilotDisable;
            }
        }
    }

    /// <summary>
    /// Click sets no sprite itself; the image updates only through the onControlsChanged
    /// subscription made in Start.
    /// </summary>
    public void Click()
    {
        if (Train.player.controlManager.GetControlsType() == ControlManager.ControlsType.Autopilot)
        {
            Train.player.controlManager.SetControlsType(Stats.GetTypeSpeed());
            PlayerPrefsHelper.SetInt("Autopilot", 0);
            SoundPlayer.Instance.Play("CloseAuto", 1f);
        }
        else
        {
            Train.player.controlManager.SetControlsType(ControlManager.ControlsType.Autopilot);
            PlayerPrefsHelper.SetInt("Autopilot", 1);
            SoundPlayer.Instance.Play("OpenAuto", 1f);
        }
    }

    private void OnEnable()
    {
        EventAgregator.AddListener("BrakeSpeed", TryOff);
    }

    private void OnDisable()
    {
        EventAgregator.RemoveListener("BrakeSpeed", TryOff);

    }

    void TryOff()
    {
        // Reads the saved pref rather than the live mode, so it relies on Click having been the
        // last thing to change autopilot.
        if(PlayerPrefsHelper.GetInt("Autopilot", 0) == 1)
        {
            Click();
        }
    }



}

/*
 * On "EnterStation" it pauses the game and shows the first hint, and clicking that hint switches
 * to autopilot, hides the door images and shows a disabled autopilot button. On "CloseDoors" it
 * restores slider controls and the door images and shows a second hint whose click ends the step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial9_Station : baseTutorial
{
    public GameObject tutorUI_1;
    public GameObject tutorUI_2;
    public Button autopilotBtn;
    public GameObject handleSlider;
    public GameObject breakButton;

    public Image[] doorsImg;
    public IKTutorialMachinist ikMachinist;   

    /// <summary>
    /// Drops both subscriptions if the object is disabled in the middle of the step.
    /// </summary>
    private void OnDisable()
    {
        EventAgregator.RemoveListener("EnterStation", EnterStation);
        EventAgregator.RemoveListener("CloseDoors", CloseDoors);
    }

    public override void Activate()
    {
        EventAgregator.AddListener("EnterStation", EnterStation);
        base.Activate();
        ikMachinist = FindObjectOfType<IKTutorialMachinist>();
    }
    public override void Deactivate()
    {
        base.Deactivate();
    }

    void EnterStation()
    {
        tutorUI_1.SetActive(true);
        // ikMachinist is found in Activate, so this handler depends on Activate having run first.
        ikMachinist.isIKActive = true;
        tutorUI_1.GetComponent<Button>().onClick.AddListener(OnUiClick);
        handleSlider.SetActive(false);
        Time.timeScale = 0;
    }

    void OnUiClick()
    {
        tutorUI_1.SetActive(false);
        Train.player.controlManager.SetControlsType(ControlManager.ControlsType.Autopilot);
        EventAgregator.AddListener("CloseDoors", CloseDoors);
        // Unsubscribed here, so a later station entry does not bring back the first hint.
        EventAgregator.RemoveListener("EnterStation", EnterStation);
        foreach(Image img in doorsImg)
        {
            img.enabled = false;
        }
        autopilotBtn.gameObject.SetActive(true);
        autopilotBtn.enabled = false;        
        Time.timeScale = 1;
    }

    void CloseDoors()
    {
        foreach (Image img in doorsImg)
        {
            img.enabled = true;
        }
        autopilotBtn.gameObject.SetActive(false);
        autopilotBtn.enabled = true;
        Train.player.controlManager.SetControlsType(ControlManager.ControlsType.StandartSlider);
        tutorUI_2.SetActive(true);
        handleSlider.SetActive(true);
        
        tutorUI_2.GetComponent<Button>().onClick.AddListener(OnUiClick2);

        // Only the first door closing after the first hint is handled.
        EventAgregator.RemoveListener("CloseDoors", CloseDoors);

        ikMachinist.isIKActive=false;
    }
    void OnUiClick2()
    {
        tutorUI_2.SetActive(false);
        Deactivate();
    }
}

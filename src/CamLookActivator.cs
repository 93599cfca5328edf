/*
 * While enabled, listens for "DoubleCam", which shows a button, and "StandartCam", which hides it
 * and re-enables the player's inside camera. Each press plays a click and alternates curCam
 * between 0 and 1, enabling that camera at 0 and disabling it at 1.
 */
using UnityEngine;

public class CamLookActivator : MonoBehaviour
{
    public GameObject Btn;
    public int curCam;

    public void OnEnable()
    {
        EventAgregator.AddListener("DoubleCam", Enable);
        EventAgregator.AddListener("StandartCam", Disable);
        Btn.SetActive(false);
    }

    public void OnDisable()
    {
        EventAgregator.RemoveListener("DoubleCam", Enable);
        EventAgregator.RemoveListener("StandartCam", Disable);
    }
    
    public void Enable()
    {
        Btn.SetActive(true);
        // After a reset, the first press sets curCam to 1, which turns the inside camera off.
        curCam = 0;
    }

    public void Disable()
    {
        Btn.SetActive(false);
        Train.player.trainUserController.camInside.enabled = true;
        if (Train.player.currentStation != null)
        {
        }
    }
    
    public void ChangeCam()
    {
        SoundPlayer.Instance.Play("tumbler");
        curCam++;
        if (curCam>1)
        {
            curCam = 0;
        }
        if (curCam == 0)
        {
            Train.player.trainUserController.camInside.enabled = true;
        }
        else
        {
            Train.player.trainUserController.camInside.enabled = false;
        }
	}
}

/*
 * Publishes itself as Instance and, during gameplay, fills the speed gauge with speed over
 * maxSpeed and the voltage gauge with half that.
 */
using UnityEngine;
using UnityEngine.UI;

public class CabineInteractive : MonoBehaviour
{
    public static CabineInteractive Instance;
    public Image SpeedLeft;
    public Image Voltage;
    public Image Route;

    private void Awake()
    {
        Instance = this;
        if (Route != null)
            Route.fillAmount = 0;

    }
    private void FixedUpdate()
    {
        if (SpeedLeft != null && Voltage != null &&
            NGameMenu.Instance.State == NGameMenu.NGameMenuState.Game)
        {
            SpeedLeft.fillAmount = Train.player.trainController.speed / Train.player.trainController.maxSpeed;
            // For example, speed 30 of 60 gives 0.5 speed and 0.25 voltage.
            Voltage.fillAmount = SpeedLeft.fillAmount / 2.0f;
        }
    }
}

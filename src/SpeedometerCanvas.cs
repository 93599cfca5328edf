/*
 * Awake caches the sibling Text component, which FixedUpdate then rewrites every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedometerCanvas : MonoBehaviour
{
    private UnityEngine.UI.Text text;
    private void Awake()
    {
        text = GetComponent<UnityEngine.UI.Text>();
    }

    private void FixedUpdate()
    {
        // The km/h value is cut to a whole number before dividing, e.g. 10 m/s gives 36.
        text.text = string.Empty + ((int)(Train.player.trainController.speed * 3.6f) / UISpeedometer.Instance.KoefSpeed).ToString("N1");
    }
}

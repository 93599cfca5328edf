/*
 * Every physics step, the recommended slider shows the current speed limit as a fraction of the
 * train's maxSpeed. OnChange raises the static OnChanged event, but only while the game lets the
 * train move and the player train can move.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpeedLeveler : MonoBehaviour
{
	public delegate void ChangeSpeed();
	/// <summary>
	/// The empty default delegate lets OnChanged() be called without a null check when nothing has
	/// subscribed.
	/// </summary>
	public static event ChangeSpeed OnChanged = delegate {};

	public Slider recomendedSlider;
    public GameObject StandartSliderRoot;
    public Slider slider;

    bool tick = true;

    void FixedUpdate()
    {
        recomendedSlider.value = MpsToSliderValue(Train.player.trainSpeedLimits.GetCurrentLimit());
    }

    float MpsToSliderValue(float mps)
    {
        // For example, a limit of 20 with a maxSpeed of 40 gives 0.5.
        return mps / Train.player.trainController.maxSpeed;
    }

    public void OnChange()
    {
        if (!GameController.Instance.moveTrain)
            return;
        if (Train.player.canMove)
        {
            // Moving the slider below 0.1 plays the brake sounds once. tick blocks repeats until
            // Reset runs four seconds later, and CancelInvoke restarts that wait.
            if (slider.value < 0.1f && tick)
            {
                tick = false;
                SoundPlayer.Instance.Play("break2", 0.6f);
                SoundPlayer.Instance.Play("StartPneumo", 0.5f);
                CancelInvoke("Reset");
                Invoke("Reset", 4f);
            }
            OnChanged();
        }
    }

    void Reset()
    {
        tick = true;
    }
}

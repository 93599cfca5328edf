/*
 * Shows the train's passenger count. Other code calls SignalPassengers through the static Instance
 * to restart the highlight tweens, play the loading sound and refresh the number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPassangersCount : MonoBehaviour
{
	public static UIPassangersCount Instance;
    public Text Passangers;

    public UITweener[] colorPassangers;

	// Use this for initialization
	void Start()
	{
		Instance = this;
		Passangers.text = "" + GameController.Instance.passangersInTrain;
	}

	public void SignalPassengers()
	{
        foreach(var tween in colorPassangers)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }

        // A negative count is clamped to zero in GameController itself, not only in the display.
        if (GameController.Instance.passangersInTrain < 0)
            GameController.Instance.passangersInTrain = 0;
        SoundPlayer.Instance.Play("passengers_load", 1f);
		Passangers.text = "" + GameController.Instance.passangersInTrain;
    }
}

/*
 * Shows the speed lever and steps its position between -2 and 2. NextSpeed and PrevSpeed clamp the
 * position, relabel it, raise the lever-change event that SwitchSlider handles, and play a handle
 * sound. Activate shows the panel and resets the position to 0, while Deactivate only reverses the
 * tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchSliderView : MonoBehaviour
{
	public UITweener tween;

	public Text CurrentSpeed;

	public int currentSwitch;

	public Color32 AngularColor;

	public Color32 BreakingColor;

	public void Activate()
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		tween.PlayForward();
		currentSwitch = 0;
	}

	public void Deactivate()
	{
		tween.PlayReverse();
	}

	public void CheckColor()
	{
		// Positive positions read as X1 or X2 in AngularColor, and negative ones as B1 or B2 in
		// BreakingColor.
		if (currentSwitch > 0)
		{
			CurrentSpeed.color = AngularColor;
			CurrentSpeed.text = "X" + currentSwitch;
		}
		if (currentSwitch == 0)
		{
			CurrentSpeed.color = Color.white;
			CurrentSpeed.text = "0";
		}
		if (currentSwitch < 0)
		{
			CurrentSpeed.color = BreakingColor;
			CurrentSpeed.text = "B" + Mathf.Abs(currentSwitch);
		}
	}

	public void NextSpeed()
	{
		if (currentSwitch < 2)
		{
			currentSwitch++;
		}
		else
		{
			currentSwitch = 2;
		}
		CheckColor();
		EventAgregator.Invoke("ChangeSpeedSwitch");
		SoundPlayer.Instance.Play("Handle1", 1f);
	}

	public void PrevSpeed()
	{
		if (currentSwitch > -2)
		{
			currentSwitch--;
		}
		else
		{
			currentSwitch = -2;
		}
		CheckColor();
		EventAgregator.Invoke("ChangeSpeedSwitch");
		SoundPlayer.Instance.Play("Handle1", 1f);
	}
}

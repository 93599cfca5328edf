/*
 * Shows either the on widget or the off widget through their alpha, so that they match the stored
 * sound setting.
 */
using UnityEngine;

public class UISoundButton : MonoBehaviour
{
	public UIWidget on;
	public UIWidget off;

	void Start()
	{
		on.alpha = UserSettings.SoundEnabled ? 1 : 0;
		off.alpha = UserSettings.SoundEnabled ? 0 : 1;
	}

	public void SwitchSound()
	{
		// Flips the setting first and then reads it back, so the widgets show the stored value.
		UserSettings.SetSoundEnabled(!UserSettings.SoundEnabled);
		on.alpha = UserSettings.SoundEnabled ? 1 : 0;
		off.alpha = UserSettings.SoundEnabled ? 0 : 1;
	}
}

/*
 * Keeps a UI slider and the stored music volume in step, and ties a zero volume to the
 * music-disabled state in both directions.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicVolumeBar : MonoBehaviour {
	
	private Slider bar;
    private float prevValue = 0.5f;

	void Start () {
		bar = this.GetComponent <Slider> ();
        bar.value = UserSettings.MusicVolume;
        UserSettings.MusicChanged += HandleMusicChanged;
    }

    void OnDestroy()
    {
        UserSettings.MusicChanged -= HandleMusicChanged;
    }

    void HandleMusicChanged()
    {
        if (UserSettings.MusicEnabled)
        {
            if (bar.value == 0f)
            {
                UserSettings.SetMusicVolume(prevValue);
                bar.value = UserSettings.MusicVolume;
            }
        }
        else
        {
            if (bar.value > 0f)
            {
                // Remembers the last nonzero level so re-enabling music restores it, starting from
                // 0.5.
                prevValue = bar.value;
                UserSettings.SetMusicVolume(0f);
                bar.value = UserSettings.MusicVolume;
            }
        }
    }
	
	public void OnValueChange ()
	{
		UserSettings.SetMusicVolume (bar.value);

        // Dragging to zero turns music off through the menu, and raising it from zero turns it
        // back on.
        if (UserSettings.MusicEnabled)
        {
            if (bar.value == 0f)
            {
                NMenu.Instance.OnMusicEnabledButton_Click();
            }
        }
        else
        {
            if (bar.value > 0f)
            {
                NMenu.Instance.OnMusicDisabledButton_Click();
            }
        }
    }
}

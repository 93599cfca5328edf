/*
 * Binds one slider to both the music and the sound volume in UserSettings. Moving the bar writes
 * its value to both volumes. Turning either channel off stores the bar value in prevValue and sets
 * that volume to zero, and turning it back on restores prevValue if the bar sits at zero. Every
 * frame the bar is refreshed and its value is mirrored onto additionalBar.
 */
using UnityEngine;

public class SoundMusicBar : MonoBehaviour
{
    public UIProgressBar additionalBar;

    UIProgressBar bar;
    float prevValue = 0.5f;

    void Start()
    {
        bar = GetComponent<UIProgressBar>();
        bar.foregroundWidget.enabled = true;
        bar.foregroundWidget.ResetAndUpdateAnchors();
        bar.value = UserSettings.MusicVolume;
        // Adding the callback only when the list is empty keeps any handler assigned in the
        // inspector and avoids registering a duplicate.
        if (bar.onChange.Count == 0)
        {
            bar.onChange.Add(new EventDelegate(this, "OnValueChange"));
        }
        UserSettings.MusicChanged += HandleMusicChanged;
        UserSettings.SoundChanged += HandleSoundChanged;
    }

    void OnDestroy()
    {
        // Unsubscribing here matches the subscriptions in Start, so the static events keep no
        // reference to a destroyed bar.
        UserSettings.MusicChanged -= HandleMusicChanged;
        UserSettings.SoundChanged -= HandleSoundChanged;
    }

    private void HandleMusicChanged()
    {
        if (UserSettings.MusicEnabled)
        {
            if (bar.value == 0)
            {
                UserSettings.SetMusicVolume(prevValue);
                bar.value = UserSettings.MusicVolume;
            }
        }
        else
        {
            if (bar.value > 0)
            {
                // For example, with the bar at 0.7 when music is switched off, prevValue becomes
                // 0.7 and the volume 0, and switching music on later restores 0.7. The sound
                // handler shares prevValue, so the latest switch-off wins.
                prevValue = bar.value;
                UserSettings.SetMusicVolume(0f);
                bar.value = UserSettings.MusicVolume;
            }
        }
    }

    private void HandleSoundChanged()
    {
        if (UserSettings.SoundEnabled)
        {
            if (bar.value == 0)
            {
                UserSettings.SetSoundVolume(prevValue);
                bar.value = UserSettings.SoundVolume;
            }
        }
        else
        {
            if (bar.value > 0)
            {
                prevValue = bar.value;
                UserSettings.SetSoundVolume(0f);
                bar.value = UserSettings.SoundVolume;
            }
        }
    }

    void Update()
    {
        bar.ForceUpdate();
        additionalBar.value = bar.value;
    }

    public void OnValueChange()
    {
        UserSettings.SetMusicVolume(bar.value);
        UserSettings.SetSoundVolume(bar.value);
    }


}

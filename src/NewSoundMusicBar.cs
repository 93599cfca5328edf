/*
 * A single slider starts at the stored music volume and writes each new value to both the music
 * and the sound volume.
 */
using UnityEngine;

public class NewSoundMusicBar : MonoBehaviour {


    UnityEngine.UI.Slider bar;

    float prevValue = 0.5f;

    void Awake()
    {
        bar = GetComponent<UnityEngine.UI.Slider>();
    }


    void Start ()
    {
        bar.value = UserSettings.MusicVolume;
    }

    void Update()
    {

    }

    public void OnValueChange()
    {
        Debug.Log(bar.value);
        UserSettings.SetMusicVolume(bar.value);
        UserSettings.SetSoundVolume(bar.value);
    }
	

	
}

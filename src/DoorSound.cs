using UnityEngine;

//звук открытия и закрытия дверей поезда
public class DoorSound : MonoBehaviour
{
	public AudioSource source;
	public AudioClip openClip;
	public AudioClip closeClip;

	public void Play(bool open)
	{
		if (!UserSettings.SoundEnabled)
			return;
		source.clip = open ? openClip : closeClip;
		source.volume = UserSettings.SoundVolume;
		source.Play();
	}
}

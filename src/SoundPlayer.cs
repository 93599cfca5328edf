using System.Collections.Generic;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;

	private const string SoundsPath = "Sounds/";
	private const string ClickSound = "click";

	private readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

	void Awake()
	{
		Instance = this;
	}

	public void PlayClick()
	{
		Play(ClickSound);
	}

	public void Play(string nameSound)
	{
		Play(nameSound, 1f);
	}

	// Каждый звук играет через свой AudioSource, чтобы звуки не обрывали друг друга
	public void Play(string nameSound, float volume)
	{
		if (!UserSettings.SoundEnabled || string.IsNullOrEmpty(nameSound))
			return;

		AudioSource source;
		if (!sources.TryGetValue(nameSound, out source) || source == null)
		{
			AudioClip clip = Resources.Load<AudioClip>(SoundsPath + nameSound);
			if (clip == null)
			{
				Debug.Log("SoundPlayer: no clip " + SoundsPath + nameSound);
				return;
			}
			source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
			source.loop = false;
			source.clip = clip;
			sources[nameSound] = source;
		}

		source.volume = volume * UserSettings.SoundVolume;
		source.Play();
	}
}

using System;

public static class UserSettings
{
	public static event Action MusicChanged;
	public static event Action MusicVolumeChanged;
	public static event Action SoundChanged;
	public static event Action SoundVolumeChanged;

	public static bool SoundEnabled
	{
		get { return PlayerPrefsHelper.GetInt("SoundEnabled", 1) != 0; }
	}

	public static bool MusicEnabled
	{
		get { return PlayerPrefsHelper.GetInt("MusicEnabled", 1) != 0; }
	}

	public static float SoundVolume
	{
		get { return PlayerPrefsHelper.GetFloat("SoundVolume", 1f); }
	}

	public static float MusicVolume
	{
		get { return PlayerPrefsHelper.GetFloat("MusicVolume", 1f); }
	}

	public static void SetSoundEnabled(bool value)
	{
		PlayerPrefsHelper.SetBool("SoundEnabled", value);
		if (SoundChanged != null)
			SoundChanged();
	}

	public static void SetMusicEnabled(bool value)
	{
		PlayerPrefsHelper.SetBool("MusicEnabled", value);
		if (MusicChanged != null)
			MusicChanged();
	}

	public static void SetSoundVolume(float value)
	{
		PlayerPrefsHelper.SetFloat("SoundVolume", value);
		if (SoundVolumeChanged != null)
			SoundVolumeChanged();
	}

	public static void SetMusicVolume(float value)
	{
		PlayerPrefsHelper.SetFloat("MusicVolume", value);
		if (MusicVolumeChanged != null)
			MusicVolumeChanged();
	}
}

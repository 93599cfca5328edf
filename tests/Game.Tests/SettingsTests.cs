using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : EngineTest
{
	static T Tween<T>(string name) where T : UITweener
	{
		var go = new GameObject(name, typeof(CanvasGroup));
		return go.AddComponent<T>();
	}

	static Text Label(string name)
	{
		var go = new GameObject(name, typeof(CanvasGroup));
		go.AddComponent<TweenAlphaCanvas>();
		return go.AddComponent<Text>();
	}

	static GameSettingPanel SettingsPanel()
	{
		new GameObject("SoundPlayer").AddComponent<SoundPlayer>();
		var go = new GameObject("Settings");
		go.SetActive(false);
		var panel = go.AddComponent<GameSettingPanel>();
		panel.SoundBgOn = Tween<TweenAlphaCanvas>("SoundBg");
		panel.MusicBgOn = Tween<TweenAlphaCanvas>("MusicBg");
		panel.SoundTween = Tween<TweenTransform>("SoundKnob");
		panel.MusicTween = Tween<TweenTransform>("MusicKnob");
		panel.Metric = Label("Metric");
		panel.Speed = Label("Speed");
		panel.Informator = Label("Informator");
		panel.LightSettings = Label("Light");
		panel.Warning = new GameObject("Warning");
		panel.MusicPanel = new GameObject("MusicPanel");
		go.SetActive(true);
		Host.Step();
		return panel;
	}

	static Button ButtonFor(UnityEngine.Events.UnityAction handler)
	{
		var button = new GameObject("Button").AddComponent<Button>();
		button.onClick.AddListener(handler);
		return button;
	}

	[Fact]
	public void SoundAndMusicSwitchesAndTheVolumeSliderChangeWhatIsSaved()
	{
		var panel = SettingsPanel();
		var sound = ButtonFor(panel.SetSoundVolume);
		var music = ButtonFor(panel.SetMusicVolume);
		var slider = new GameObject("Volume").AddComponent<Slider>();
		var bar = slider.gameObject.AddComponent<NewSoundMusicBar>();
		slider.onValueChanged.AddListener(value => bar.OnValueChange());
		Host.Step();

		sound.onClick.Invoke();
		music.onClick.Invoke();
		Host.SetDataFolder(DataFolder);
		Assert.False(UserSettings.SoundEnabled);
		Assert.False(UserSettings.MusicEnabled);
		Assert.Equal(0f, UserSettings.SoundVolume);

		music.onClick.Invoke();
		slider.value = 0.4f;
		Host.SetDataFolder(DataFolder);
		Assert.True(UserSettings.MusicEnabled);
		Assert.Equal(0.4f, UserSettings.MusicVolume);
		Assert.Equal(0.4f, UserSettings.SoundVolume);
	}

	[Fact]
	public void TheMusicFollowsTheMusicSetting()
	{
		var panel = SettingsPanel();
		var musicGo = new GameObject("Music");
		musicGo.SetActive(false);
		var music = musicGo.AddComponent<NYMusic>();
		music.MenuClip = AudioClip.Create("menu", 44100 * 60, 1, 44100, false);
		musicGo.SetActive(true);
		var source = musicGo.GetComponent<AudioSource>();
		Host.Step();
		Assert.True(source.isPlaying);
		Assert.Equal(1f, source.volume);

		panel.SetMusicVolume();
		Assert.Equal(0f, source.volume);

		panel.SetMusicVolume();
		Assert.Equal(1f, source.volume);
	}
}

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

	[Fact]
	public void TheOlderMusicTrackInTheMenuStaysSilentWhileMusicIsOff()
	{
		UserSettings.SetMusicEnabled(false);
		new GameObject("Menu").AddComponent<NMenu>();
		var track = new GameObject("Track", typeof(CustomMusicSource));
		track.GetComponent<CustomMusicSource>().Fade = false;
		Host.MakePrefab(track);
		var player = new GameObject("Music").AddComponent<MusicPlayer>();
		player.CustomMode = true;
		player.TrackPrefab = track;
		player.Play(AudioClip.Create("menu", 44100 * 60, 1, 44100, false));
		Host.Step(3);
		var source = player.current_track.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal(0f, source.volume);

		UserSettings.SetMusicEnabled(true);
		Host.Step();
		Assert.Equal(1f, source.volume);
		UserSettings.SetMusicEnabled(false);
		Host.Step();
		Assert.Equal(0f, source.volume);

		UserSettings.SetMusicEnabled(true);
		track.GetComponent<CustomMusicSource>().Fade = true;
		player.Play(AudioClip.Create("next", 44100 * 60, 1, 44100, false));
		Host.RunSeconds(0.5f);
		var fading = player.current_track.GetComponent<AudioSource>();
		Assert.InRange(fading.volume, 0.1f, 0.9f);
		UserSettings.SetMusicVolume(0f);
		UserSettings.SetMusicEnabled(false);
		Host.Step(3);
		Assert.Equal(0f, fading.volume);
	}

	[Fact]
	public void VolumeBarsAndTheLogOfADestroyedScreenNoLongerFollowTheSwitches()
	{
		var slider = new GameObject("Volume").AddComponent<Slider>();
		slider.gameObject.AddComponent<MusicVolumeBar>();
		var old = new GameObject("OldVolume");
		var bar = old.AddComponent<UIProgressBar>();
		bar.foregroundWidget = old.AddComponent<UIWidget>();
		old.AddComponent<SoundMusicBar>().additionalBar = bar;
		var log = new GameObject("Log").AddComponent<Text>();
		log.gameObject.AddComponent<logger>();
		Host.Step();
		foreach (var go in new[] { slider.gameObject, old, log.gameObject }) Object.Destroy(go);
		Host.Step();

		UserSettings.SetMusicEnabled(false);
		UserSettings.SetSoundEnabled(false);
		Debug.Log("after");
		Assert.Equal(1f, UserSettings.MusicVolume);
		Assert.Equal(1f, UserSettings.SoundVolume);
		Assert.DoesNotContain("after", log.text);
	}

	[Fact]
	public void TheControlsUnitsVoiceLightingQualityAndPrivacyLinkAreChosenAndSaved()
	{
		var panel = SettingsPanel();
		var quality = new GameObject("Quality").AddComponent<Quality>();
		quality.qualityParameters = new[] { "low", "medium", "high" };
		quality.passangerParameters = new[] { "few", "many" };
		quality.nowQualityText = Label("QualityText");
		quality.nowPassangerText = Label("PassText");
		quality.QualityTwn = Tween<TweenAlphaCanvas>("QualityTween");
		quality.PassangerTwn = Tween<TweenAlphaCanvas>("PassTween");
		var policy = new GameObject("Policy").AddComponent<PolicyManager>();
		policy.PolicyBtn = new GameObject("PolicyButton");
		Host.Step();
		float metric = Stats.GetMetric();

		panel.ChangeType(true);
		panel.ChangeMetric(true);
		panel.ChangeInformator(true);
		panel.ChangeLighting(true);
		quality.NextQuality();
		quality.NextPass();
		policy.OpenPolicy();

		Host.SetDataFolder(DataFolder);
		Assert.Equal(ControlManager.ControlsType.FixedSlider, Stats.GetTypeSpeed());
		Assert.Equal(Localizator.GetString("ss_controls2"), panel.Speed.text);
		Assert.NotEqual(metric, Stats.GetMetric());
		Assert.Equal("male", Stats.GetInformatorVoice());
		Assert.Equal("Dynamic", Stats.GetLightingMode());
		Assert.Equal(0, PlayerPrefsHelper.GetInt("Quality"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.Equal(0, PlayerPrefsHelper.GetInt("PassDensity"));
		Assert.Equal(AMEvents.Policy.GetPrivacyUrl(), Application.lastOpenedURL);
	}
}

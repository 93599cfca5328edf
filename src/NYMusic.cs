using UnityEngine;
using UnityEngine.SceneManagement;

// Новогодняя музыка: одна на меню и игру. В меню играет мелодия меню, у праздничного поезда
// (SpecialMusicOn/Off) - его мелодия; перед стартом уровня включается игровая, если выбран не праздничный.
public class NYMusic : MonoBehaviour
{
    public static NYMusic Instance;
    public AudioClip MenuClip;
    public AudioClip SpecialClip;
    public AudioClip GameClip;
    public bool game;

    private AudioSource source;
    private bool special;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        source = GetComponent<AudioSource>();
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.loop = true;
        EventAgregator.AddListener("SpecialMusicOn", SpecialMusicOn);
        EventAgregator.AddListener("SpecialMusicOff", SpecialMusicOff);
        UserSettings.MusicChanged += UpdateVolume;
        UserSettings.MusicVolumeChanged += UpdateVolume;
        SceneManager.sceneLoaded += OnSceneLoaded;
        UpdateVolume();
        PlayClip(MenuClip);
    }

    void OnDestroy()
    {
        if (Instance != this)
        {
            return;
        }
        EventAgregator.RemoveListener("SpecialMusicOn", SpecialMusicOn);
        EventAgregator.RemoveListener("SpecialMusicOff", SpecialMusicOff);
        UserSettings.MusicChanged -= UpdateVolume;
        UserSettings.MusicVolumeChanged -= UpdateVolume;
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    //Вернулись в меню - снова музыка меню; в уровне - игровая, если старт её ещё не включил
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (game && scene.name == "menu")
        {
            game = false;
            special = false;
            PlayClip(MenuClip);
        }
        else if (game)
        {
            CheckTrainBeforeStart();
        }
    }

    void SpecialMusicOn()
    {
        if (!game && !special)
        {
            special = true;
            PlayClip(SpecialClip);
        }
    }

    void SpecialMusicOff()
    {
        if (!game && special)
        {
            special = false;
            PlayClip(MenuClip);
        }
    }

    //С праздничным поездом его мелодия остаётся и в игре
    public void CheckTrainBeforeStart()
    {
        if (!special)
        {
            PlayClip(GameClip);
        }
    }

    void PlayClip(AudioClip clip)
    {
        if (clip == null || source.clip == clip && source.isPlaying)
        {
            return;
        }
        source.clip = clip;
        source.Play();
    }

    void UpdateVolume()
    {
        source.volume = UserSettings.MusicEnabled ? UserSettings.MusicVolume : 0f;
    }
}

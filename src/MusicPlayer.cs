/*
 * Keeps one music player alive across scene loads and plays random clips from the Music,
 * Music/Menu and Music/Game resource folders. The first instance registers itself and subscribes
 * to scene-change and start events, and later copies destroy themselves. Each clip runs on a child
 * track object, and when it ends OnTrackEnd clears the track and picks another. Scene changes
 * choose menu or game mode by whether a menu instance exists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MusicPlayer : MonoBehaviour
{
    public static MusicPlayer Instance;
	public GameObject TrackPrefab;
	
	public bool DebugMode = false;
	public bool CustomMode = false;
	public bool OnEndStop = false;
	public bool OnPauseWait = false;

	private List<AudioClip>	all_music;
	private List<AudioClip>	menu_music;
	private List<AudioClip>	game_music;

    public float Volume = 1.0f;
    
	private enum MusicMode
	{
		None,
		Menu,
		Game,
	}

	private MusicMode mode;

	[Obsolete("Use UserSettings.MusicEnabled instead")]
	public static bool IsAvailable { get { return UserSettings.MusicEnabled; } }
	[Obsolete("Use UserSettings.MusicEnabled instead")]
	public static bool Enabled { get { return UserSettings.MusicEnabled; } }

	public CustomMusicSource current_track;

	void Awake()
	{
		if (Instance == null)
		{
			Init ();
		} 
		else 
		{
			// Later copies, such as one placed in a reloaded scene, remove themselves so only one
			// instance plays.
			Destroy (this.gameObject);
		}
	}

	void Init()
	{
        Instance = this;

        transform.parent = null;
        DontDestroyOnLoad(this);

        LoadSounds();

        mode = MusicMode.Menu;
        AMEvents.AMEvents.NewSceneEvent += HandleNewSceneEvent;
        SafeAnalytics.StartEvent += HandleStartEvent;
    }

    void HandleNewSceneEvent()
    {
        // Loading scene 0 never changes the mode.
        if (Application.loadedLevel == 0) return;
        var prev_mode = mode;
        if (NMenu.Instance != null)
        {
            mode = MusicMode.Menu;
        }
        else
        {
            mode = MusicMode.Game;
        }

        // Music restarts only when the mode flips, so moving between two game scenes keeps the
        // current track.
        if (mode != prev_mode)
        {
            Play();
        }
    }

    void HandleStartEvent()
    {
        if (DebugMode) CDebug.Log("MP: Start Event");
        if (current_track == null || !current_track.GetComponent<AudioSource>().isPlaying)
        {
            if (DebugMode) CDebug.Log("MP: Need to Play");
            Play();
        }
    }
    
	void Start() 
	{
		if (!CustomMode)
			Play ();
	}

	public void Play (AudioClip clip)
	{
		PlayClip (clip);
	}
	private void Play ()
	{
		if (DebugMode) CDebug.Log ("MP: Try to Play");
		// With OnEndStop set, nothing new starts while the match menu shows a win or loss.
		if (OnEndStop) {
			if (NGameMenu.Instance != null) {
				if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Win || 
				    NGameMenu.Instance.State == NGameMenu.NGameMenuState.Loss) {
					if (DebugMode) CDebug.Log ("MP: Play return");
					return;
				}
			}
		}

		// A running track is only stopped here; a new clip is chosen only once current_track is
		// null, as OnTrackEnd leaves it.
		if (current_track != null) {
			if (DebugMode) CDebug.Log ("MP: Stop current track");
            current_track.Stop();
		} 
		else {
			var clip = GetClip ();
			if (DebugMode) {
				if (clip)
					CDebug.Log ("MP: Play track: " + clip.name);
				else 
					CDebug.Log ("MP: Nothing to play");
			}
			if (clip) {
				PlayClip (clip);
			}
		}
	}

	private void PlayClip (AudioClip clip)
	{
		GameObject newTrack = Instantiate (TrackPrefab, transform.position, transform.rotation);
		newTrack.transform.parent = transform;
		newTrack.name = clip.name;
		current_track = newTrack.GetComponent<CustomMusicSource> ();
        current_track.Clip = clip;
        // For example, a Volume of 1.0 and a user volume of 0.5 give a maximum of 0.5.
        current_track.MaxVolume = Volume * UserSettings.MusicVolume;
    }

	private AudioClip GetClip ()
	{
		// The mode lists are used while either subfolder has clips, so an empty list for the
		// current mode yields null; only when both are empty does it fall back to all music.
		if (game_music.Count > 0 || menu_music.Count > 0) {
			if (mode == MusicMode.Menu) {
				return GetRandomClip (menu_music);
			} else if (mode == MusicMode.Game) {
				return GetRandomClip (game_music);
			} else {
				return GetRandomClip (all_music);
			}
		} else {
			return GetRandomClip (all_music);
		}
	}

	private AudioClip GetRandomClip (List<AudioClip> clips)
	{
		if (clips.Count > 0) {
			return clips [UnityEngine.Random.Range (0, clips.Count)];
		}
		return null;
	}

    public void OnTrackEnd(CustomMusicSource source)
    {
        if (DebugMode) CDebug.Log("MP: Track End Event");
        current_track = null;
        if (!CustomMode) Play();
    }
    
	void LoadSounds ()
	{
		// Each list loads once, and every asset in these folders must be an AudioClip or the cast
		// throws.
		if (all_music == null) {
			all_music = new List<AudioClip> ();

			var clips = Resources.LoadAll ("Music");
			foreach (var o in clips) {
				var clip = (AudioClip)o;
				all_music.Add (clip);
			}
		}

		if (menu_music == null) {
			menu_music = new List<AudioClip> ();

			var clips = Resources.LoadAll ("Music/Menu");
			foreach (var o in clips) {
				var clip = (AudioClip)o;
				menu_music.Add (clip);
			}
		}

		if (game_music == null) {
			game_music = new List<AudioClip> ();

			var clips = Resources.LoadAll ("Music/Game");
			foreach (var o in clips) {
				var clip = (AudioClip)o;
				game_music.Add (clip);
			}
		}

		return;
	}
}

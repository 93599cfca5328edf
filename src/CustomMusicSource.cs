/*
 * Plays one clip on the attached AudioSource. It fades the volume in at the start and out near the
 * clip's end by adding AudioFader components. Start subscribes to settings changes, menu pause and
 * resume events and end-of-match events, and OnDestroy removes them under the same conditions.
 * Pausing silences the source while it keeps playing, and it remembers a position to jump back to.
 * Once the source stops while not waiting, the track reports to MusicPlayer and destroys its own
 * object.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CustomMusicSource : MonoBehaviour {
    public bool Fade = true;
    public bool DestroyOnEnd = true;
    public bool DebugMode = false;
    public bool Wait = false;
    public float MaxVolume = 1f;
    public float FadeTime = 1.5f;
    public AudioClip Clip;

    private AudioSource source;
    private AudioFader fader;

    /// <summary>
    /// Playback position that Resume and ForceResume seek back to.
    /// </summary>
    private float wait_time;

    /// <summary>
    /// Set only by Stop; after that, Pause, Resume and ForceResume return at once.
    /// </summary>
    private bool stop = false;

    void Start() {

        SetSource();
        SetStartFade();
        UserSettings.MusicChanged += HandleMusicChanged;
        UserSettings.MusicVolumeChanged += HandleMusicVolumeChanged;

		if (MusicPlayer.Instance) {
			HandleMusicVolumeChanged();
			if (!UserSettings.MusicEnabled) {
				if(fader) {
					Destroy(fader);
				}
				source.volume = 0;
				// Wait keeps Update from destroying the silent track, and it lets
				// HandleMusicChanged resume the track once music is turned on.
				Wait = true;
			}
			if (MusicPlayer.Instance.OnPauseWait) {
				AMEvents.AMEvents.PauseEvent += HandlePauseEvent;
				AMEvents.AMEvents.ResumeEvent += HandleResumeEvent;
			}

			if (MusicPlayer.Instance.OnEndStop) {
				SafeAnalytics.EndEvent += HandleEndEvent;
			}
		}
		source.Play();
    }

    /// <summary>
    /// Volume is the user setting scaled by the player's volume, for example 0.5 × 0.8 = 0.4.
    /// MaxVolume is kept equal so later fade-ins target it.
    /// </summary>
    void HandleMusicVolumeChanged() {
        source.volume = MaxVolume = UserSettings.MusicVolume*MusicPlayer.Instance.Volume;
    }


    void OnDestroy() {

        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": OnDestroy");
        UserSettings.MusicChanged -= HandleMusicChanged;
        UserSettings.MusicVolumeChanged -= HandleMusicVolumeChanged;
		// Unsubscribes under the same conditions Start used to subscribe, so each handler added
		// there is removed.
		if (MusicPlayer.Instance) {
			if (MusicPlayer.Instance.OnPauseWait) {
				AMEvents.AMEvents.PauseEvent -= HandlePauseEvent;
				AMEvents.AMEvents.ResumeEvent -= HandleResumeEvent;
			}

			if (MusicPlayer.Instance.OnEndStop) {
				SafeAnalytics.EndEvent -= HandleEndEvent;
			}
		}
    }

    void HandlePauseEvent() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": PauseEvent");
        if (NGameMenu.Instance != null && NGameMenu.Instance.State == NGameMenu.NGameMenuState.Pause && !Wait) {
            Pause();
        }
    }

    void HandleResumeEvent() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": ResumeEvent");
        if (NGameMenu.Instance != null) {
            if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.PreGame) {
                // Entering the pre-game state refreshes the volume and resumes only a track that
                // is currently waiting.
                source.volume = MaxVolume = UserSettings.MusicVolume*MusicPlayer.Instance.Volume;
                if (Wait) {
                    Resume();
                }
            }
        } else if (Wait && UserSettings.MusicEnabled) {
            Resume();
        }

    }

    void HandleEndEvent() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": EndEvent");
        // The match end stops the track only while a game menu exists.
        if (NGameMenu.Instance != null) {
            Stop();
        }
    }

    void HandleMusicChanged() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": MusicChangeEvent");
        if (UserSettings.MusicEnabled) {
            if (Wait) {
                ForceResume();
            }
        } else {
            if (!Wait) {
                Pause();
            }
        }
    }

    void SetSource() {
        source = GetComponent<AudioSource>();
        source.clip = Clip;
    }

    void SetStartFade() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": Start Fade " + gameObject.name);
        if (Fade) {
            SetFader(0, MaxVolume, false);

        } else {
            source.volume = MaxVolume;
        }		
    }

    void Update() {
        if (!fader) {
            // This check runs only while no fader is attached. With Fade on, the end fade starts
            // FadeTime before the clip ends: a 60 s clip with a 1.5 s fade starts fading after
            // 58.5 s.
            if (source.time > Clip.length - (Fade? FadeTime:0)) {
                SetEndFade();
            }
        }
        // A stopped source that is not waiting means the track is over.
        if (!source.isPlaying) {
            if (!Wait) {
                if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": End play " + gameObject.name);
                if (MusicPlayer.Instance) {
                    MusicPlayer.Instance.OnTrackEnd(this);
                }
                Destroy(gameObject);
            }
        }
        // While NMenu exists, the volume is re-read every frame, except during a fade or while waiting.
        if (NMenu.Instance && !fader && !Wait) {
            source.volume = MaxVolume = UserSettings.MusicVolume*MusicPlayer.Instance.Volume;
        } 
    }	

    void SetEndFade() {
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": End Fade " + gameObject.name);
        if (Fade) {
            SetFader(source.volume, 0, true);

        } else {
            source.volume = 0;
            source.Stop();
        }
    }
    void SetFader(float from, float to, bool stop = false) {
        if (fader) {
            DestroyImmediate(fader);
        }

        // Equal endpoints need no fader, so a requested stop happens immediately.
        if (from == to) {
            if (stop) {
                source.Stop();
            }
            return;
        }

        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": Start fade " +
        "from " + from + " to " + to + " stop = " + stop);
        // A fresh fader replaces any earlier one that was destroyed above, so only one fade runs
        // at a time.
        fader = gameObject.AddComponent<AudioFader>();
        fader.From = from;
        fader.To = to;
        fader.FadeTime = FadeTime;
        fader.StopOnEnd = stop;
    }

    void Pause()
    {
        if (stop) return;
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": Pause " + gameObject.name);
        if (Fade) {
            SetFader(source.volume, 0, false);
            // The source keeps playing while silent, so resuming returns to where the fade-out
            // ended. Pausing at 10 s with a 1.5 s fade resumes at 11.5 s.
            wait_time = source.time + FadeTime;
        } else {
            source.volume = 0;
            wait_time = source.time;
        }
        Wait = true;
    }

    void Resume()
    {
        if (stop) return;
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": Resume " + gameObject.name);
        if (Fade) {
            SetFader(0, MaxVolume, false);
        } else {
            source.volume = MaxVolume;
        }

        source.time = wait_time;
        Wait = false;
    }

    /// <summary>
    /// Unlike Resume, this restores the full volume at once, without a fade-in.
    /// </summary>
    void ForceResume() {
        if (stop) return;
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": ForceResume " + gameObject.name);
        source.volume = MaxVolume;
        source.time = wait_time;
        Wait = false;
    }

    public void Stop() {
		// Clearing Wait lets Update destroy the object once the end fade stops the source.
		Wait = false;
		stop = true;
        if (DebugMode) CDebug.Log("CMS " + gameObject.name + ": Stop");
        SetEndFade();
    }
}

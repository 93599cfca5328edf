// Stand-in for Unity's audio (no engine here, no sound output): an AudioSource keeps its settings
// and a playback position that runs in real (unscaled) time from Play until the clip's length has
// passed, unless it loops; Pause holds it, Stop rewinds it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip clipField;
		float volumeField = 1f, pitchField = 1f;
		bool loopField;
		bool playing, paused;
		float position, anchor;
		int owner;

		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;

		static float Clock { get { return Time.unscaledTime; } }
		float Length { get { return clipField != null ? clipField.length : 0f; } }

		void Advance()
		{
			if (owner != GetInstanceID()) { owner = GetInstanceID(); playing = paused = false; position = 0f; }
			if (!playing || paused) return;
			float p = position + (Clock - anchor) * Math.Abs(pitchField);
			anchor = Clock;
			if (loopField) position = Length > 0 ? p % Length : 0f;
			else if (p > Length) { playing = false; position = 0f; }
			else position = p;
		}

		public AudioClip clip
		{
			get { return clipField; }
			set
			{
				if (ReferenceEquals(clipField, value)) return;
				Advance();
				clipField = value;
				playing = paused = false;
				position = 0f;
			}
		}
		public float volume { get { return volumeField; } set { volumeField = Mathf.Clamp01(value); } }
		public float pitch { get { return pitchField; } set { Advance(); pitchField = Mathf.Clamp(value, -3f, 3f); } }
		public bool loop { get { return loopField; } set { Advance(); loopField = value; } }
		public bool isPlaying { get { Advance(); return playing && !paused; } }
		public float time
		{
			get { Advance(); return position; }
			set { Advance(); position = Mathf.Clamp(value, 0f, Length); anchor = Clock; }
		}

		public void Play()
		{
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clipField == null) return;
			Advance();
			if (playing && !paused) position = 0f;
			playing = true;
			paused = false;
			anchor = Clock;
		}
		public void Stop() { Advance(); playing = paused = false; position = 0f; }
		public void Pause() { Advance(); if (playing) paused = true; }
		public void UnPause() { Advance(); if (playing && paused) { paused = false; anchor = Clock; } }

		internal override void OnEnabled() { if (playOnAwake) Play(); }
		internal override void OnDisabled() { Stop(); }
	}

	// The global audio pause: a plain flag here (no sound output); Host.Reset clears it.
	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object { }

}

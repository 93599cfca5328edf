/*
 * Fades a sibling AudioSource's volume linearly from From to To over FadeTime seconds. When the
 * fade ends, it pins the volume at To, optionally stops playback, and either removes this
 * component or disables it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioFader : MonoBehaviour
{
	public bool DestroyOnEnd = true;
	public float FadeTime = 1.5f;
	public bool StopOnEnd;
	public float From, To;

	private AudioSource source;
	private float timer;

	private void Start()
	{
		source	   = GetComponent<AudioSource>();
		source.volume = From;
		enabled  = true;
	}

	private void Update()
	{
		// Uses fixedDeltaTime when deltaTime is zero, as under timeScale 0, so the fade keeps
		// moving.
		Process(Time.deltaTime != 0 ? Time.deltaTime : Time.fixedDeltaTime);
	}

	private void Process(float delta)
	{
		if (timer > FadeTime)
		{
			source.volume = To;
			if (StopOnEnd)
			{
				source.Stop();
			}

			if (DestroyOnEnd)
			{
				// Removes only this component; the AudioSource and GameObject stay.
				Destroy(this);
			}
			else
			{
				enabled = false;
			}
		}
		else
		{
			source.volume = Mathf.Lerp(From, To, timer / FadeTime);
			timer += delta;
		}
	}
}

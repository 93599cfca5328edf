using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioFader : MonoBehaviour
{
	public bool DestroyOnEnd = true;
	public float FadeTime = 1.5f;
	public bool StopOnEnd;
	public float From, To;

	private AudioSource s;
	private float timer;

	private void Start()
	{
		s	   = GetComponent<AudioSource>();
		s.volume = From;
		enabled  = true;
	}

	private void Update()
	{
		Process(Time.deltaTime != 0 ? Time.deltaTime : Time.fixedDeltaTime);
	}

	private void Process(float delta)
	{
		if (timer > FadeTime)
		{
			s.volume = To;
			if (StopOnEnd)
			{
				s.Stop();
			}

			if (DestroyOnEnd)
			{
				Destroy(this);
			}
			else
			{
				enabled = false;
			}
		}
		else
		{
			s.volume = Mathf.Lerp(From, To, timer / FadeTime);
			timer += delta;
		}
	}
}

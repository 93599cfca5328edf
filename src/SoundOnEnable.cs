/*
 * Plays the named sound once each time the object is enabled, checking every frame until
 * SoundPlayer exists; any wait left from an earlier enable is stopped first.
 */
using UnityEngine;
using System.Collections;

public class SoundOnEnable : MonoBehaviour
{

    public  string NameSound;

	void OnEnable()
	{
	    StopAllCoroutines();
        StartCoroutine(OnEnableRoutine());
	}

    IEnumerator OnEnableRoutine()
    {
        while (true)
        {
            if (SoundPlayer.Instance != null)
            {
                SoundPlayer.Instance.Play(NameSound, 1);
                yield return null;
                break;
            }
            yield return null;
        }
    }
}

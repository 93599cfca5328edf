/*
 * Keeps one AudioSource as a shared single-clip player, and the most recent Awake call becomes the
 * static instance.
 */
using UnityEngine;
/// <summary>
/// Запускает музыку и руководит звуками для каждого префаба
/// </summary>

public class PropsSoundManager : MonoBehaviour
{
    public static PropsSoundManager Instance;

    public AudioSource SoundItem;

    void Awake()
    {
        Instance = this;

        // An assigned source is kept; otherwise the object's existing AudioSource is reused, or a
        // new one is added.
        if (SoundItem == null)
        {
            if (gameObject.GetComponent<AudioSource>())
            {
                SoundItem = gameObject.GetComponent<AudioSource>();
            }
            else
            {
                SoundItem = gameObject.AddComponent<AudioSource>();
            }
        }
    }

    public void PlaySound(AudioClip Clip, float pitch, float volume)
    {
        // Stopping first cuts off any clip still playing, so each call replaces the previous
        // sound.
        SoundItem.Stop();
        SoundItem.loop = false;
        SoundItem.pitch = pitch;
        SoundItem.volume = volume;
        SoundItem.clip = Clip;
        SoundItem.Play();
    }
}

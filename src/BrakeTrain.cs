/*
 * Drives the train's emergency brake. Pressing it above speed 11 starts a looped brake sound, lets
 * the sound fade in, tells the passenger mood to ignore braking, raises the "BrakeSpeed" event and
 * sets working and stopping. While working is set, FixedUpdate slows the player train and scales
 * the volume to speed. Release fades the sound out over one second, then stops it. The lerp flag
 * keeps FixedUpdate from overwriting the volume while a fade coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BrakeTrain : MonoBehaviour
{
    public GameObject StopBtn;
    public GameObject Handle;
    public AudioSource BrakeSound;

    float spd;
    bool lerp;
    bool stopping;
    bool working;
    public void PlayClip()
    {
        // Same speed threshold that FixedUpdate uses to show StopBtn; below it the press only
        // plays a switch click.
        if (Train.player.trainController.speed > 11)
        {
            working = true;
            if (TrainPassangerMood.Instance != null)
            {
                TrainPassangerMood.Instance.CheckBrake = false;
            }
            BrakeSound.volume = UserSettings.SoundVolume;
            // Cancels any fade-out and pending Stop from an earlier release, so a press within a
            // second of releasing does not silence the new sound. The string-based StartCoroutine
            // is what makes StopCoroutine by name work.
            StopCoroutine("Lerp");
            CancelInvoke("Stop");
            StopCoroutine("LerpStart");
            StartCoroutine("LerpStart");
            stopping = true;
            EventAgregator.Invoke("BrakeSpeed");
        }
        else
        {
            SoundPlayer.Instance.Play("tumblerOld");
        }
    }
    public void Release()
    {
        if (working)
        {
            working = false;
            // With looping off, the clip ends by itself even if Stop does not run.
            BrakeSound.loop = false;
            StopCoroutine("LerpStart");
            StartCoroutine("Lerp");
            // The one-second delay matches the duration of Lerp.
            Invoke("Stop", 1);
            stopping = false;
            SoundPlayer.Instance.Play("StartPneumo");
            if (TrainPassangerMood.Instance != null)
            {
                TrainPassangerMood.Instance.CheckBrake = true;
            }
        }
    }
    private void FixedUpdate()
    {
        if (working)
        {
            // The stopping flag stays true until Release, so the button remains visible while the
            // brake is held, even below speed 11.
            if (Train.player.trainController.speed > 11) { StopBtn.SetActive(true); }
            else if (!stopping) { StopBtn.SetActive(false); }

            if (BrakeSound.isPlaying && !lerp)
            {
                // For example, speed 40 with maxSpeed 80 gives spd 0.5 and a volume equal to
                // SoundVolume.
                spd = Train.player.trainController.speed / Train.player.trainController.maxSpeed;
                BrakeSound.volume = 2 * spd * UserSettings.SoundVolume;
            }

            // A negative delta each physics step lowers speed by about 1.5 per second.
            if (stopping)
                Train.player.trainController.ChangeSpeed(Time.deltaTime * -1.5f);
        }
    }
    IEnumerator Lerp()
    {
        lerp = true;
        float until = Time.time + 1.0f;
        float param;
        float vol = BrakeSound.volume;
        if (BrakeSound.isPlaying)
            while (Time.time < until)
            {
                if (!BrakeSound.isPlaying) break;
                // param runs from 0 to 1 over the second; after 0.25 s it is 0.25, so the volume
                // is 75% of its starting value.
                param = (until - Time.time) / 1.0f;
                param = 1.0f - param;
                BrakeSound.volume = Mathf.Lerp(vol, 0, param);
                yield return null;
            }
        lerp = false;
        if (TrainPassangerMood.Instance != null)
        {
            TrainPassangerMood.Instance.CheckBrake = true;
        }

    }
    IEnumerator LerpStart()
    {
        float until = Time.time + 0.2f;
        float param;
        float vol;

        // spd holds the value FixedUpdate last computed, since FixedUpdate skips that update while
        // lerp is true.
        vol = 3 * spd * UserSettings.SoundVolume;
        lerp = true;

        BrakeSound.loop = true;
        BrakeSound.Play();
        if (BrakeSound.isPlaying)
            while (Time.time < until)
            {
                vol = 2 * spd * UserSettings.SoundVolume;
                if (!BrakeSound.isPlaying) break;
                param = (until - Time.time) / 0.2f;
                param = 1.0f - param;
                BrakeSound.volume = Mathf.Lerp(0, vol, param);
                yield return null;
            }

        lerp = false;
    }
    void Stop()
    {
        if (BrakeSound.isPlaying)
        {
            BrakeSound.Stop();
        }
    }
}

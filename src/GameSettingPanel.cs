/*
 * Settings panel that shows and edits persisted options: sound, music, speed control type, speed
 * unit, lighting mode and announcer voice. Start applies the stored values to the widgets. The
 * public methods change the stored value, update the label or tweens and play a click. Control
 * type changes go through ChangeType, which cycles a stored index, calls SetType and broadcasts
 * the new type through onChangeControlls. Unit changes are handed to TypeSpeed.Instance when it
 * exists. PlayReverse on the toggle tweens shows the on state and PlayForward shows the off state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameSettingPanel : MonoBehaviour
{
    public TweenAlphaCanvas SoundBgOn;
    public TweenAlphaCanvas MusicBgOn;
    public TweenTransform SoundTween;
    public TweenTransform MusicTween;
    public Text Metric;
    public Text Speed;
    public Text Informator;
    public Text LightSettings;
    public GameObject Warning;
    public GameObject MusicPanel;

    void Start()
    {
        GetSound();
        GetMusic();
        LoadTypeSpeed();
        LoadMetric();
        ChangeInformator(false);
        ChangeLighting(false);
    }

    public void SetSoundVolume()
    {
        // The flag is flipped first, so the branch below tests the new value. Turning sound on
        // sets volume 1 and reverses the tweens, and turning it off sets volume 0 and plays them
        // forward.
        UserSettings.SetSoundEnabled(!UserSettings.SoundEnabled);

        if (UserSettings.SoundEnabled)
        {
            UserSettings.SetSoundVolume(1.0f);
            SoundBgOn.PlayReverse();
            SoundTween.PlayReverse();
        }
        else
        {
            UserSettings.SetSoundVolume(0);
            SoundBgOn.PlayForward();
            SoundTween.PlayForward();
        }

        SoundPlayer.Instance.PlayClick();
    }

    /// <summary>
    /// Same pattern as SetSoundVolume, applied to the music flag, volume and tweens.
    /// </summary>
    public void SetMusicVolume()
    {
        UserSettings.SetMusicEnabled(!UserSettings.MusicEnabled);

        if (UserSettings.MusicEnabled)
        {
            UserSettings.SetMusicVolume(1.0f);
            MusicBgOn.PlayReverse();
            MusicTween.PlayReverse();
        }
        else
        {
            UserSettings.SetMusicVolume(0);
            MusicBgOn.PlayForward();
            MusicTween.PlayForward();
        }

        SoundPlayer.Instance.PlayClick();
    }

    /// <summary>
    /// Applies the stored sound flag to the volume and tweens without changing the flag.
    /// </summary>
    public void GetSound()
    {
        if (UserSettings.SoundEnabled)
        {
            UserSettings.SetSoundVolume(1.0f);
            SoundBgOn.PlayReverse();
            SoundTween.PlayReverse();
        }
        else
        {
            UserSettings.SetSoundVolume(0);
            SoundBgOn.PlayForward();
            SoundTween.PlayForward();
        }
    }

    public void GetMusic()
    {
        if (UserSettings.MusicEnabled)
        {
            UserSettings.SetMusicVolume(1.0f);
            MusicBgOn.PlayReverse();
            MusicTween.PlayReverse();
        }
        else
        {
            UserSettings.SetMusicVolume(0);
            MusicBgOn.PlayForward();
            MusicTween.PlayForward();
        }

        // When NGameMenu.Instance exists, the music panel is hidden 0.4 seconds later through
        // CheckTrain, which is invoked by name.
        if (NGameMenu.Instance != null)
        {
            Invoke("CheckTrain", 0.4f);
        }
        
    }

    void CheckTrain()
    {
        MusicPanel.SetActive(false);
    }

    public void LoadMetric()
    {
        // Exact float comparison: a stored metric of exactly 1.65 shows the mph label, and any
        // other value shows the kph label.
        if (Stats.GetMetric() == 1.65f)
        {
            Metric.text = Localizator.GetString("MPHLoc");
        }
        else
        {
            Metric.text = Localizator.GetString("KPHLoc");
        }
    }

    public void NextSpeed()
    {
        // Restarts the label fade, steps the control type forward, then LoadTypeSpeed re-reads the
        // type from Stats. PrevSpeed does the same backward.
        Speed.GetComponent<TweenAlphaCanvas>().ResetToBeginning();
        Speed.GetComponent<TweenAlphaCanvas>().PlayForward();
        ChangeType(true);
        LoadTypeSpeed();
        SoundPlayer.Instance.PlayClick();
    }

    public void PrevSpeed()
    {
        Speed.GetComponent<TweenAlphaCanvas>().ResetToBeginning();
        Speed.GetComponent<TweenAlphaCanvas>().PlayForward();
        ChangeType(false);
        LoadTypeSpeed();
        SoundPlayer.Instance.PlayClick();
    }

    public void NextMetric()
    {
        Metric.GetComponent<TweenAlphaCanvas>().ResetToBeginning();
        Metric.GetComponent<TweenAlphaCanvas>().PlayForward();

        SoundPlayer.Instance.PlayClick();
        // When a TypeSpeed instance exists it performs the unit switch, otherwise this panel's
        // ChangeMetric(true) does. In both cases LoadMetric then redraws the label from Stats.
        if (TypeSpeed.Instance != null)
        {
            TypeSpeed.Instance.ChangeMetric(true);
        }
        else
        {
            ChangeMetric(true);
        }

        LoadMetric();
    }

    void LoadTypeSpeed()
    {
        // These are three independent checks. A stored type other than these three leaves
        // Speed.text unchanged.
        if (Stats.GetTypeSpeed() == ControlManager.ControlsType.StandartSlider)
        {
            Speed.text = Localizator.GetString("ss_controls1");
        }
        if (Stats.GetTypeSpeed() == ControlManager.ControlsType.FixedSlider)
        {
            Speed.text = Localizator.GetString("ss_controls2");
        }
        if (Stats.GetTypeSpeed() == ControlManager.ControlsType.SwitchSlider)
        {
            Speed.text = Localizator.GetString("ss_controls3");
        }
    }

    void SetType(int typespeed)
    {
        // Maps 0, 1 and 2 to StandartSlider, FixedSlider and SwitchSlider, and any other value to
        // StandartSlider. Each case stores the type in Stats, notifies listeners and sets the
        // label.
        switch (typespeed)
        {
            case 0:
                Stats.SetTypeSpeed(ControlManager.ControlsType.StandartSlider);
                onChangeControlls(ControlManager.ControlsType.StandartSlider);
                Speed.text = Localizator.GetString("ss_controls1");
                break;
            case 1:
                Stats.SetTypeSpeed(ControlManager.ControlsType.FixedSlider);
                onChangeControlls(ControlManager.ControlsType.FixedSlider);
                Speed.text = Localizator.GetString("ss_controls2");
                break;
            case 2:
                Stats.SetTypeSpeed(ControlManager.ControlsType.SwitchSlider);
                onChangeControlls(ControlManager.ControlsType.SwitchSlider);
                Speed.text = Localizator.GetString("ss_controls3");
                break;
            default:
                Stats.SetTypeSpeed(ControlManager.ControlsType.StandartSlider);
                onChangeControlls(ControlManager.ControlsType.StandartSlider);
                Speed.text = Localizator.GetString("ss_controls1");
                break;
        }
    }

    /// <summary>
    /// Starts as a no-op lambda, so SetType can invoke it before any listener has subscribed.
    /// </summary>
    public static Action<ControlManager.ControlsType> onChangeControlls = x => { };

    public void ChangeType(bool next)
    {
        // The index is kept under its own key, separate from the type Stats stores, and defaults
        // to 0. It wraps: next from 2 gives 0, previous from 0 gives 2, and next from 1 gives 2.
        int typeNum = PlayerPrefsHelper.GetInt("curSpeedTypeNum", 0);
        if (next)
        {
            if (typeNum < 2)
            {
                typeNum += 1;
                SetType(typeNum);
            }
            else
            {
                typeNum = 0;
                SetType(typeNum);
            }
        }
        else
        {
            if (typeNum > 0)
            {
                typeNum -= 1;
                SetType(typeNum);
            }
            else
            {
                typeNum = 2;
                SetType(typeNum);
            }
        }
        // Saved after SetType so the next call continues from the new index.
        PlayerPrefsHelper.SetInt("curSpeedTypeNum", typeNum);
    }

    public void ChangeMetric(bool change)
    {
        // With change true the unit is toggled. A stored 1.65 calls SetMetric(true) and shows kph,
        // and anything else calls SetMetric(false) and shows mph. With change false the label is
        // only refreshed. Both paths raise KphActive or MphActive through EventAgregator.
        if (change)
        {
            if (Stats.GetMetric() == 1.65f)
            {
                Stats.SetMetric(true);
                Metric.text = Localizator.GetString("KPHLoc");
                EventAgregator.Invoke("KphActive");
            }
            else
            {
                Stats.SetMetric(false);
                Metric.text = Localizator.GetString("MPHLoc");
                EventAgregator.Invoke("MphActive");
            }
        }
        else
        {
            if (Stats.GetMetric() == 1.65f)
            {
                Metric.text = Localizator.GetString("MPHLoc");
                EventAgregator.Invoke("MphActive");
            }
            else
            {
                Metric.text = Localizator.GetString("KPHLoc");
                EventAgregator.Invoke("KphActive");
            }
        }
    }



    public void ChangeLighting(bool change)
    {
        if (change)
        {
            SoundPlayer.Instance.PlayClick();
            // Any stored mode other than the string Basic is treated as Dynamic, so it toggles to
            // Basic.
            if (Stats.GetLightingMode() == "Basic")
            {
                Stats.SetLightingMode("Dynamic");
                LightSettings.text = "" + Localizator.GetString("ss_dynamic");
            }
            else
            {
                Stats.SetLightingMode("Basic");
                LightSettings.text = "" + Localizator.GetString("ss_basic");
                Debug.Log("Test");
            }
        }
        else
        {
            if (Stats.GetLightingMode() == "Basic")
            {
                // The refresh path tests LightSettings with Unity's object-to-bool check before
                // writing the label.
                if (LightSettings)
                {
                    LightSettings.text = "" + Localizator.GetString("ss_basic");
                }
            }
            else
            {
                if (LightSettings)
                {
                    LightSettings.text = "" + Localizator.GetString("ss_dynamic");
                }
            }
        }
    }

    public void ChangeInformator(bool change)
    {
        if (change)
        {
            SoundPlayer.Instance.PlayClick();
            // Any stored voice other than female is treated as male, so it toggles to female.
            if (Stats.GetInformatorVoice() == "female")
            {
                Stats.SetInformatorVoice("male");
                Informator.text = "" + Localizator.GetString("male");
            }
            else
            {
                Stats.SetInformatorVoice("female");
                Informator.text = "" + Localizator.GetString("female");
            }
        }
        else
        {
            if (Stats.GetInformatorVoice() == "female")
            {
                if (Informator)
                {
                    Informator.text = "" + Localizator.GetString("female");
                }
            }
            else
            {
                if (Informator)
                {
                    Informator.text = "" + Localizator.GetString("male");
                }
            }
        }
    }
}

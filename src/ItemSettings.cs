/*
 * Persisted on/off switch stored under Key. On first run DefaultValue is saved, and LoadData plays
 * the handle tweens in reverse for on and forward for off, mirroring the state in On. SaveData
 * flips On, saves it, replays the tweens and plays a click.
 */
using UnityEngine;

public class ItemSettings : MonoBehaviour
{

    [Header("Ключ по которому загружается и сохраняется настройка:")]
    public string Key;

    [Header("Анимации Handle:")]
    public TweenAlphaCanvas HandleAlpha;
    public TweenTransform HandlePos;
    public bool On;
    public bool DefaultValue;

    void Start()
    {
        if (!PlayerPrefsHelper.HasKey(Key))
        {
            PlayerPrefsHelper.SetBool(Key, DefaultValue);
        }

        LoadData();
    }

    void LoadData()
    {
        if (PlayerPrefsHelper.GetBool(Key))
        {
            HandlePos.PlayReverse();
            HandleAlpha.PlayReverse();
            On = true;
        }
        else
        {
            HandlePos.PlayForward();
            HandleAlpha.PlayForward();
            On = false;
        }
    }

    public void SaveData()
    {
        if (On)
        {       
            On = false;
        }
        else
        {                 
            On = true;
        }
        PlayerPrefsHelper.SetBool(Key, On);
        LoadData();
        SoundPlayer.Instance.PlayClick();
    }
}

using UnityEngine;

// Старое главное меню: состояние (обычное / настройки) и кнопки музыки.
// Кнопка "музыка включена" выключает музыку, кнопка "музыка выключена" - включает
// (так её зовёт MusicVolumeBar: ползунок в 0 при включённой музыке).
public class NMenu : MonoBehaviour
{
    public enum NMenuState
    {
        Normal,
        Settings
    }

    public static NMenu Instance;

    public NMenuState State;

    void Awake()
    {
        Instance = this;
        State = NMenuState.Normal;
    }

    public void OnMusicEnabledButton_Click()
    {
        UserSettings.SetMusicEnabled(false);
    }

    public void OnMusicDisabledButton_Click()
    {
        UserSettings.SetMusicEnabled(true);
    }
}

using UnityEngine;
using AMEvents;

//! Данный класс настраивает поведение Звука
//! В основном он подключается при показе/закрытии рекламы
//! После успешного показа рекламы, звук включается
public class SoundsAdsController : MonoBehaviour
{

    public static SoundsAdsController Instance;

    //! Если true - звуки и музычка в игре - включены, иначе - выключены.
    public bool SoundEnable;

    private void Awake()
    {
        //! Установка бесшовности экземпляра (на всю сессию)
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            SoundEnable = true;
            Ad.Interstitial.Impression += DisableSound;
            Ad.Interstitial.Closed += EnableSound;
            Ad.RewardedVideo.Impression += DisableSound;
            Ad.RewardedVideo.Closed += EnableSound;
            Ad.RewardedVideo.Success += EnableRewardSound;
            Debug.Log("Подписка на AMEvents произошла успешно");
        }
        else
        {
            Destroy(this);
        }
    }

    private void OnDestroy()
    {

    }

    private void EnableSound()
    {
        SoundEnable = true;
        AudioListener.pause = false;
        CDebug.Log("Попытка ВКЛЮЧИТЬ звук.");
    }

    private void DisableSound()
    {
        SoundEnable = false;
        AudioListener.pause = true;
        CDebug.Log("Попытка отключить звук.");
    }

    private void EnableRewardSound(int costyl = 0)
    {
        SoundEnable = true;
        AudioListener.pause = false;
    }
}

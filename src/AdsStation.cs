/*
 * Counts the station arrivals announced through the "EnterStation" event while this component is
 * enabled. Once enough stations have passed under autopilot, it pauses the game and shows a
 * fullscreen interstitial ad.
 */
using UnityEngine;

public class AdsStation : MonoBehaviour 
{
    [Header("Сколько станций надо проехать чтобы вылетела реклама:")]
    public int NumberForAds;
    public GameObject EndChooseWindow;
    [Header("Сколько сейчас пройдено станций до включения:")]
    public int CountEnterStation;

    private void OnEnable()
    {
        EventAgregator.AddListener("EnterStation", IncrementNum);
    }

    private void OnDisable()
    {
        EventAgregator.RemoveListener("EnterStation", IncrementNum);
    }

    public void IncrementNum()
    {
        // The count grows in every control mode, so stations passed while driving by hand still
        // count toward the next autopilot ad.
        CountEnterStation++;
        //Если поезд едет в автоматическом режиме
        if (Train.player.controlManager.GetControlsType() == ControlManager.ControlsType.Autopilot)
        {
            TryShowAds();
        }
    }

    public void TryShowAds()
    {
        if (!EndChooseWindow.activeSelf && CountEnterStation >= NumberForAds && !AMEvents.Ad.Banner.IsAdDisabled())
        {
            // Resetting here means each ad needs NumberForAds new stations. For example, with 3
            // and autopilot throughout, ads follow stations 3, 6 and 9.
            CountEnterStation = 0;
            NGameMenu.Instance.OnPauseButton_Click();
            EndGameNextButton.Instance.OnPause();
            AMEvents.Ad.Interstitial.Show();
            CDebug.Log("Показываем ФС рекламу");
        }
    }
}

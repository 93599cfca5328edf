/*
 * Turns the wiper animator off on enable. Only when the saved weather value is 3 does it listen
 * for "WeatherStatus" events, whose boolean payload turns the animator on or off.
 */
using UnityEngine;

public class WipesTrain : MonoBehaviour
{
    public Animator WipesAnimation;
    int currentWeather;

    // Use this for initialization
    void OnEnable()
    {
        WipesAnimation.StopPlayback();
        WipesAnimation.enabled = false;

        currentWeather = PlayerPrefsHelper.GetInt("CurrentWeather");
        if (currentWeather == 3)
        {
            EventAgregator.AddListener("WeatherStatus", SetWipes);
        }
    }

    void OnDisable()
    {

        // Uses the value read at enable time, so the listener removed here matches the one that
        // was added.
        if (currentWeather == 3)
        {
            EventAgregator.RemoveListener("WeatherStatus", SetWipes);
        }
    }

    void SetWipes(object param)
    {
        WipesAnimation.enabled = (bool)param;
    }
}

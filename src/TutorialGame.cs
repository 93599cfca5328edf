/*
 * On "OpenDoors" during a tutorial run, clears the tutorial flag and swaps the blocking objects
 * for the tutorial ones; GoToMenu also shows an interstitial.
 */
using UnityEngine;

public class TutorialGame : MonoBehaviour
{
    public GameObject[] BlockContent;
    public GameObject[] TutorialContent;

    void OnEnable()
    {
        // The listener is added only if the tutorial is still needed at enable time, so after
        // StartEndTutor clears the flag later enables ignore the event.
        if (Stats.needTutor)
        {
            EventAgregator.AddListener("OpenDoors", StartEndTutor);
        }
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("OpenDoors", StartEndTutor);

    }

    public void StartEndTutor()
    {
        Stats.needTutor = false;

        foreach (GameObject obj in BlockContent)
        {
            obj.SetActive(false);
        }

        foreach (GameObject obj in TutorialContent)
        {
            obj.SetActive(true);
        }
    }

    public void GoToMenu()
    {
        CustomLevelLoader.LoadLevel("menu");

        if (!AMEvents.Ad.Banner.IsAdDisabled())
        {
            AMEvents.Ad.Interstitial.Show();
            AnalyticsGame.ShowADS();
        }
    }
}

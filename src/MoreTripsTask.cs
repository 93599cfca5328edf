/*
 * Counts "MoreTrips" events toward the target Koef and, once the target is reached, marks the
 * mission done, adds Gold, shows the reward popup and stops listening. Unlike the horn and
 * microphone tasks, TripCount is not written to PlayerPrefs, so Start does not restore progress.
 */
using UnityEngine;

public class MoreTripsTask : BaseTask {
    public int TripCount;

    void Start()
    {
        if (HasMission(id))
        {
            Koef = GetMissionParams(id);
            StartLoc();
        }
    }

    public override void SubscribeMission()
    {
        if (!Done)
        {
            base.SubscribeMission();
            EventAgregator.AddListener("MoreTrips", CheckTrip);
            
        }
    }

    void CheckTrip()
    {
        TripCount++;
        // With Koef 3 the third event completes the mission; Koef 0 would complete it on the
        // first.
        if (TripCount >= Koef)
        {
            CDebug.Log("Задание выполнено.");
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
            EventAgregator.RemoveListener("MoreTrips", CheckTrip);
            SoundPlayer.Instance.Play("DailyMission", 1);
            AnalyticsGame.TaskTrip();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);       
        TripCount = 0;
    }

    public override void DisubscribeMission()
    {
        EventAgregator.RemoveListener("MoreTrips", CheckTrip);
    }
}

/*
 * Counts "PassengerTick" events toward a target held in PassForWin and stores the count under
 * "PassMission" so it survives reloads. Start restores the target from the mission's Koef key and
 * mirrors it into "KoefPass". Three seconds later KoefActive writes the current Koef there again,
 * even when the mission is not picked. Reaching the target marks the mission done, pays Gold,
 * shows the reward popup and removes the listener, which OnDisable also removes.
 */
using UnityEngine;

public class PassangersTask : BaseTask {

    [Header("Текущий счет:")]
    public int PassangerCount;

    [Header("Условие для прохождения миссии:")]
    public int PassForWin;

	
	void Start ()
    {
        if (HasMission(id))
        {
            Koef = GetMissionParams(id);
            PlayerPrefsHelper.SetInt("KoefPass", GetMissionParams(id));
            PassForWin = PlayerPrefsHelper.GetInt("KoefPass");
            StartLoc();
            PassangerCount = PlayerPrefsHelper.GetInt("PassMission");
        }
        Invoke("KoefActive", 3);
    }

    void KoefActive()
    {
        PlayerPrefsHelper.SetInt("KoefPass", Koef);
        PassForWin = Koef;
    }

    public override void SubscribeMission()
    {
        if (!Done)
        {
            base.SubscribeMission();
            EventAgregator.AddListener("PassengerTick", CheckTrip);
        }

    }

    void CheckTrip()
    {
        PassangerCount++;
        PlayerPrefsHelper.SetInt("PassMission", PassangerCount);
        // Compares against PassForWin rather than Koef, so the target used is whichever value
        // Start or KoefActive set last.
        if (PassangerCount >= PassForWin)
        {
            CDebug.Log("Задание выполнено.");
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
 
            EventAgregator.RemoveListener("PassengerTick", CheckTrip);
            SoundPlayer.Instance.Play("DailyMission", 1);
            AnalyticsGame.TaskPassengersDone();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
        PlayerPrefsHelper.DeleteKey("PassMission");
        PassangerCount = 0;

    }

    public override void DisubscribeMission()
    {
        EventAgregator.RemoveListener("PassengerTick", CheckTrip);
    }

    void OnDisable()
    {
        EventAgregator.RemoveListener("PassengerTick", CheckTrip);
    }
}

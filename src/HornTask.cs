/*
 * Counts "Horn" events toward the target Koef and stores the running count under the
 * "HornsMission" key so progress survives reloads. On reaching the target it marks the mission
 * done, adds Gold to Stats, shows the reward popup and drops its listener. Start restores the
 * target and the count only for a mission picked for today.
 */
using UnityEngine;

public class HornTask : BaseTask {
    public int NumHorns = 5;
    	
	void Start ()
    {
		if (HasMission(id))
        {
            Koef = GetMissionParams(id);
            StartLoc();
            NumHorns = PlayerPrefsHelper.GetInt("HornsMission");
        }
    }

    public override void SubscribeMission()
    {
        if (!Done)
        {
            base.SubscribeMission();
            EventAgregator.AddListener("Horn", CheckHorn);
        }
       
    }

    void CheckHorn()
    {
        NumHorns++;
        PlayerPrefsHelper.SetInt("HornsMission", NumHorns);
        if ((NumHorns >= Koef) && (!Done))
        {
            // The in-memory count restarts here; ResetMission also deletes the stored key.
            NumHorns = 0;
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
            EventAgregator.RemoveListener("Horn", CheckHorn);
            SoundPlayer.Instance.Play("DailyMission", 1);
            CDebug.Log("Задание выполнено.");

            AnalyticsGame.TaskHorn();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
        PlayerPrefsHelper.DeleteKey("HornsMission");
        NumHorns = 0;
    }

    public override void DisubscribeMission()
    {
        EventAgregator.RemoveListener("Horn", CheckHorn);
    }
}

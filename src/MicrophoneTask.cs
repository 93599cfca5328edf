/// <summary>
/// Counts "MicMission" events toward the target Koef and keeps the running count under the
/// "MicMission" key so it survives reloads. On reaching the target it marks the mission done, adds
/// Gold to Stats, shows the reward popup through MissionsInteface and stops listening. Start
/// restores the target and the count only when the mission is picked for today.
/// </summary>
public class MicrophoneTask : BaseTask
{

    public int NumVoices;

    void Start()
    {
        if (HasMission(id))
        {
            Koef = GetMissionParams(id);
            StartLoc();
            NumVoices = PlayerPrefsHelper.GetInt("MicMission");
        }
    }

    public override void SubscribeMission()
    {
        if (!Done)
        {
            base.SubscribeMission();
            EventAgregator.AddListener("MicMission", CheckMic);
        }

    }

    void CheckMic()
    {
        NumVoices++;
        PlayerPrefsHelper.SetInt("MicMission", NumVoices);
        if ((NumVoices >= Koef) && (!Done))
        {
            NumVoices = 0;
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
            EventAgregator.RemoveListener("MicMission", CheckMic);
            SoundPlayer.Instance.Play("DailyMission", 1);
            CDebug.Log("Задание выполнено.");
            AnalyticsGame.TaskSayStation();
        }

    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
        PlayerPrefsHelper.DeleteKey("MicMission");
        // Zeroes the in-memory counter to match the deleted key.
        NumVoices = 0;
    }

    public override void DisubscribeMission()
    {
        EventAgregator.RemoveListener("MicMission", CheckMic);
    }
}

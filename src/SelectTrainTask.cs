/// <summary>
/// Completes at subscription time if the selected train prefab, read from
/// TrainSpawnManager.currentPrefab, matches the target. It checks once per SubscribeMission call
/// rather than listening for events.
/// </summary>
public class SelectTrainTask : BaseTask
{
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
            CheckNumTrain();

        }
    }

    void CheckNumTrain()
    {
        // Koef is 1-based and the prefab index is 0-based, so Koef 3 matches prefab 2.
        if (TrainSpawnManager.currentPrefab + 1 == Koef)
        {
            CDebug.Log("Задание выполнено.");
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);

            SoundPlayer.Instance.Play("DailyMission", 1);
            AnalyticsGame.TaskTrain();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
    }
}

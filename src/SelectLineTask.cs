/// <summary>
/// Completes at subscription time if the current line, read from TrainSpawnManager.currentSpawner,
/// matches the target. There is no event listener, so the check runs once per SubscribeMission
/// call.
/// </summary>
public class SelectLineTask : BaseTask {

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
            CheckNumLine();
               
        }
    }

    void CheckNumLine()
    {
        // Koef counts from 1 while currentSpawner counts from 0, so Koef 2 matches spawner index
        // 1.
        if (TrainSpawnManager.currentSpawner + 1 == Koef)
        {
            CDebug.Log("Задание выполнено.");
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
           
            SoundPlayer.Instance.Play("DailyMission", 1);
            AnalyticsGame.TaskLine();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
    }
}

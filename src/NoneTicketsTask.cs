/// <summary>
/// Completes when a trip ends with no tickets: it listens to the same "MoreTrips" event as the trip
/// counter and, on each one, checks GameController.Instance.tickets. On zero it marks the mission
/// done, pays Gold, shows the reward popup and stops listening. Start restores Koef only for the
/// localized text; the check does not use it.
/// </summary>
public class NoneTicketsTask : BaseTask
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
            EventAgregator.AddListener("MoreTrips", CheckTickets);     
        }
    }

    void CheckTickets()
    {
        if (GameController.Instance.tickets == 0)
        {
            CDebug.Log("Задание выполнено.");
            Done = true;
            Stats.Gold += Gold;
            MissionsInteface.Instance.SetInformation(Description, Gold);
            EventAgregator.RemoveListener("MoreTrips", CheckTickets);
            SoundPlayer.Instance.Play("DailyMission", 1);
            AnalyticsGame.TaskNoTicket();
        }
    }

    public override void ResetMission(int id)
    {
        base.ResetMission(id);
    }

    public override void DisubscribeMission()
    {
        EventAgregator.RemoveListener("MoreTrips", CheckTickets);
    }
}

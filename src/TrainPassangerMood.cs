/*
 * Lowers passenger mood when the player's train brakes hard or drives through a turn zone too
 * fast, but only while mood is activated and the controls are not on autopilot. Update refreshes
 * the reference speed lastSpeedValue at most once per delay seconds and reads the current speed
 * every frame, and the brake check compares the two. A TrainPassangerMoodSpeedLimiter writes
 * speedLimit and isTurn from outside while the train is in its zone.
 */
using UnityEngine;

public class TrainPassangerMood : MonoBehaviour
{
    public static TrainPassangerMood Instance;

    [Header("Constructor")]
    public float delay = 1f;
    public float delta = 5f;
    public float turnDelta = 3f;
    public float moodDelay = 5;
    public float Violation = 10;
    [HideInInspector]
    public float speedLimit;
    public bool isTurn;
    public float lastSpeedValue;
    public float speed;
    public bool CheckBrake = true;

    private float lastTimeCheckedSpeed;
    private float lastMoodChange;
    private Train train;

    void Start()
    {
        Instance = this;
        train = GetComponent<Train>();
    }

    void Update()
    {
        // With delay 1, a drop is measured against a speed taken up to about one second earlier.
        if (Time.timeSinceLevelLoad > lastTimeCheckedSpeed + delay)
        {
            lastTimeCheckedSpeed = Time.timeSinceLevelLoad;
            lastSpeedValue = train.trainController.speed;
        }

        speed = train.trainController.speed;
        CheckFastBreake();
        CheckTurn();
    }
    // на повороте (зона TrainPassangerMoodSpeedLimiter) быстрая езда пугает пассажиров
    void CheckTurn()
    {
        // With speedLimit 40 and turnDelta 3, any speed above 43 in a turn costs Violation mood,
        // at most once per moodDelay seconds.
        if (isTurn && speed > speedLimit + turnDelta && Time.timeSinceLevelLoad > lastMoodChange + moodDelay
            && MoodManager.Instance.MoodState == MoodManager.State.Activated && Train.player.controlManager.GetControlsType() != ControlManager.ControlsType.Autopilot)
        {
            lastMoodChange = Time.timeSinceLevelLoad;
            MoodManager.Instance.ChangeMood(-Violation);
            if (WarningWindow.Instance != null)
            {
                WarningWindow.Instance.SetWarning(3);
            }
        }
    }
    void CheckFastAccel()
    {
        if (train.trainController.speed - lastSpeedValue > delta)
        {
            lastTimeCheckedSpeed = Time.timeSinceLevelLoad;
            lastSpeedValue = train.trainController.speed;
        }
    }
    void CheckFastBreake()
    {
        // With delta 5, a reference of 30 and a current 24 is a drop of 6 and counts as a hard
        // brake. The reference is then reset to 24 even when no penalty applies, so the same drop
        // does not fire again next frame.
        if (speed < lastSpeedValue && Mathf.Abs(speed - lastSpeedValue) > delta)
        {
            lastSpeedValue = train.trainController.speed;
            // если текущее состояние хорошее - нужно понизить

                if (MoodManager.Instance.MoodState == MoodManager.State.Activated && CheckBrake && Train.player.controlManager.GetControlsType() != ControlManager.ControlsType.Autopilot)
                {
                    MoodManager.Instance.ChangeMood(-Violation);

                    GameController.Instance.tickets += 1;
                    UITickets.Instance.AlarmTicket();
                    FailContainer.Instance.HardBreak ++;
                    AnalyticsGame.TicketFastBrake();
                    if (AchivementController.Instance)
                    {
                        AchivementController.Instance.SetAchiv("shaker");
                    }
                    if (WarningWindow.Instance != null)
                    {
                        WarningWindow.Instance.SetWarning(3);
                    }
                }
        }
    }
}

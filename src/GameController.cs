/*
 * Holds per-run train state for a level and exposes it through a singleton that is found or
 * created on first use. The counter properties for tickets, trips and transferred passengers each
 * pass the change to Stats as a difference before storing the new value. The tickets and trips
 * setters also award achievements. Static events let other code broadcast window, reverse and
 * damage signals. Skybox and occlusion flags follow EventAgregator messages while the controller
 * is enabled, so cameras enabled later can read the current values.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	/// <summary>
	/// Returns the cached instance if there is one. Otherwise it takes the first GameController in
	/// the scene, or adds one to a fresh object from Utils.CreateEmpty. The result is cached, so
	/// the scene search only runs until a controller exists.
	/// </summary>
	public static GameController Instance {
		get {
			if (_instance)
				return _instance;
			var GC = FindObjectOfType<GameController>();
			if (GC) {
				_instance = GC;
				return _instance;
			}
			_instance = Utils.CreateEmpty().gameObject.AddComponent<GameController>();
			_instance.name = "_GameController";
			return _instance;
		}
	}
	private static GameController _instance;
	public delegate void ChooseWindow();
	/// <summary>
	/// Each event starts with an empty delegate, so raising it, as StopTrain does with
	/// reverseEvent, works even when nothing has subscribed.
	/// </summary>
	public static event ChooseWindow openWindow = delegate { };
	public delegate void ReverseTrain();
	public static event ReverseTrain reverseEvent = delegate { };
	public delegate void TestDamage();
	public static event TestDamage damageEvent = delegate { };

    private int _tickets;
    public int tickets
    {
        get
        {
            return _tickets;
        }

        // Only increases have side effects. Going from 1 to 3 tickets awards 'infractor', passes 2
        // to 'anarchist' and adds 2 to Stats.Tickets. Lowering the value changes neither Stats nor
        // achievements.
        set
        {
            if (AchivementController.Instance && (value - _tickets) > 0)
            {
                AchivementController.Instance.SetAchiv("infractor");
                AchivementController.Instance.SetAchiv("anarchist", value - _tickets);
            }
            Stats.Tickets += ((value - _tickets)<=0)?0:(value - _tickets);
            _tickets = value;
        }
    }

    public int maxTickets;
    private int _tripsNow;
    public int tripsNow
    {
        get { return _tripsNow; }

        // Every assignment counts as one trip for the current player train, whatever the
        // difference. That train's stored counter goes up by one, and 'favorite_train' is set only
        // when the new count beats that achievement's current progress. Stats.Trips gets the
        // difference, so setting 3 from 1 adds 2.
        set
        {
            // A trip recorded while the run still has zero tickets earns this achievement.
            if (Instance.tickets == 0)
            {
                if (AchivementController.Instance)
                {
                    AchivementController.Instance.SetAchiv("exemplary_driver");
                }
            }

            if (AchivementController.Instance)
            {
                var train_count = PlayerPrefsHelper.GetInt("favorite_train" + Train.player.NameTrain);
                train_count++;
                if (train_count > AchivementController.Instance.GetAchiv("favorite_train").current_progress)
                {
                    AchivementController.Instance.SetAchiv("favorite_train");
                }
                PlayerPrefsHelper.SetInt("favorite_train" + Train.player.NameTrain, train_count);
            }
            

            Stats.Trips += value - _tripsNow;
            _tripsNow = value;
        }
    }

    [Header("Сигналы к окончанию уровня:")]
    public bool FinishStatus;

	/// <summary>
	/// Copies the master hint toggle into the live speed-hint flag.
	/// </summary>
	public void SetHelpSpeed()
	{
		speedHelp = activateHelp;
	}

	[Header("Активация подсказок по скорости:")]
	public bool speedHelp = true;
	public bool activateHelp = true;
	public int passangersInTrain;
	private int _passangersTransfered;
	public int passangersTransfered {
		get {
			return _passangersTransfered;
		}

		// Stats receives the new value minus the old one, which is negative if the count is
		// lowered.
		set {
			Stats.Passangers += value - _passangersTransfered;
			_passangersTransfered = value;
		}
	}
	[Header("Сколько вагонов спауним в состав поезда:")]
	public int vagonCount;
	[HideInInspector]
	public bool moveTrain = true;

	public void StopTrain()
	{
		reverseEvent();
		SoundPlayer.Instance.Play ("metroarrive", 0.4f);
	}

	public void GoToDepo()
	{
        UnityEngine.SceneManagement.SceneManager.LoadScene("menu");
	}

    public void FinishGame()
    {
        FinishStatus = true;
		EventAgregator.Invoke("MoreTrips");
    }

    void Awake()
	{
		// Caps the inspector-set ticket limit at 5 when the object wakes.
		if (this.maxTickets > 5) {
			this.maxTickets = 5;
		}
	}

	void OnEnable()
	{
		EventAgregator.AddListener("CameraSetSkybox",ChangeEffect);
		EventAgregator.AddListener("Occlusion",ChangeOcclusion);	
	}

	public bool SkyboxCamera;

	void OnDisable()
	{
		EventAgregator.RemoveListener("CameraSetSkybox",ChangeEffect);
		EventAgregator.RemoveListener("Occlusion",ChangeOcclusion);
	}


	public bool OcclusionCamera = true;
	void ChangeEffect(object param)
	{
		// The payload is cast straight to bool, so a message with any other payload type throws
		// here.
		SkyboxCamera = (bool)param;
	}
	void ChangeOcclusion(object param)
	{
		OcclusionCamera = (bool)param;
	}

	/// <summary>
	/// Penalises sending the train to the depot with passengers aboard. It shows warning 5, counts
	/// the failure and adds a ticket through the tickets setter, which also awards its
	/// achievements. It then sounds the ticket alarm and drops mood by 20, but only while the mood
	/// system is active.
	/// </summary>
	public void CheckDepoWithPass ()
	{
		if (passangersInTrain > 0) {
			WarningWindow.Instance.SetWarning (5);
			FailContainer.Instance.DepoWithPassNum ++;
			Instance.tickets += 1;
			UITickets.Instance.AlarmTicket ();
            if (MoodManager.Instance != null && MoodManager.Instance.MoodState == MoodManager.State.Activated)
            {
                MoodManager.Instance.ChangeMood(-20f);
            }
        }
	}
}

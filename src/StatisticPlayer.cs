/*
 * Fills the player profile and statistics screens from the global Stats values, picks rank images
 * and progress bars by level, and animates the counters when the info window opens. Awake
 * publishes the static Instance and delays the first UpdateInformation by 0.1 s through More, so
 * it reads UtilSkill.Instance after that class has set it in OnEnable. UpdateInformation writes
 * both the UserProfile and the texts, while UpdateUserInfo refreshes only the profile. OpenInfo
 * then animates that profile through CountLerp.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StatisticPlayer : MonoBehaviour {

	public static StatisticPlayer Instance;
	float currentMoney = 1;
	float targetMoney = 1;


	[Header ("MainUI:")][Space(10)]
	public GameObject Canvas;
	public GameObject InfoWindow;
	public GameObject LevelTop;
	public GameObject InfoBtnTrain;
	public GameObject SelectTrains;

	[Header ("Parameters:")][Space(10)]
	public Text NameCurrentRank;
	public Text NextRank;
	public Text MainLevel;
	public Text Passengers;
	public Text Trips;
	public Text Tickets;
	public Text MoodPass;
	float ticketsCur;
	float passCur;
	float tripsCur;
	float moodCur;
	/// <summary>
	/// Image sets indexed by rank 0 to 3. UpdateInformation disables every entry and then enables
	/// only the current rank's index, so each array needs at least four entries.
	/// </summary>
	public Image[] Pers;
	public Image[] ZvanieStatisticWindow;
	public Image[] ZvanieMain;
	public Image[] Avatar;
	public Image FillLevel;
	public Image FillMainScreen;

	public UserProfile user;
	/// <summary>
	/// Zero-based copy of Stats.Level taken at the last UpdateInformation. Texts add one for
	/// display, and ResultReward passes it to QuickRes as the first level to search from.
	/// </summary>
	[HideInInspector] public int curLevel;
	public int zvanie;
	public Text LevelPlayer;

	private void Awake()
    {
		Instance = this;

        Invoke("More", 0.1f);
    }

    private void More()
    {
		UpdateInformation();

        AnalyticsGame.LevelMachinist();
    }
    /// <summary>
    /// Adds a fixed 15 experience and clears UtilSkill.Game, which ChangeImagePers checks before
    /// notifying WinLoosePers. QuickRes then sets Stats.Level to the first level from curLevel
    /// whose threshold exceeds the new experience: with IntervalMain[5] = 100, IntervalMain[6] =
    /// 150 and Exp = 120, the level becomes 6.
    /// </summary>
    public void ResultReward() {
        Stats.Exp += 15;
        UtilSkill.Instance.Game = false;
        UtilSkill.Instance.QuickRes(curLevel);
		UpdateInformation();
    }

	public void OpenInfo(){
        SoundPlayer.Instance.PlayClick();
        LevelTop.SetActive(false);
		Canvas.SetActive(true);
		InfoWindow.SetActive(true);
		StartCoroutine(CountLerp(user));

		MenuController.Instance.OpenInfo();
	}

	public void OpenInfo(UserProfile otherUser){
        SoundPlayer.Instance.PlayClick();
        LevelTop.SetActive(false);
		Canvas.SetActive(true);
		InfoWindow.SetActive(true);
		StartCoroutine(CountLerp(otherUser));

		MenuController.Instance.OpenInfo();
        AnalyticsGame.Profile();
	}
	/// <summary>
	/// Canvas stays active. The train selection button and list come back only when the menu was in
	/// its train selection state.
	/// </summary>
	public void CloseInfo(){
        SoundPlayer.Instance.PlayClick();
        LevelTop.SetActive(true);
		InfoWindow.SetActive(false);
		if (MenuController.Instance.StatusMenu ==
			MenuController.statusMenu.selectTrains) {
			InfoBtnTrain.SetActive (true);
			SelectTrains.SetActive (true);
		}

	}

    /// <summary>
    /// Copies Stats into the profile without touching any UI. The level is stored one-based, so
    /// Stats.Level 0 becomes 1.
    /// </summary>
    public void UpdateUserInfo()
    {
        user.level = Stats.Level + 1;
        user.gold = Stats.Gold;
        user.trips = Stats.Trips;
        user.passengers = Stats.Passangers;
        user.tickets = Stats.Tickets;
        user.online = true;
        user.name = PlayerPrefsHelper.GetString("namePlayer", "Player");
        int trainCount = 0;
        // Counts owned trains over ten slots. Slots 0 to 3 come from Stats.IsTrainBuyed. Slots 4
        // to 9 each count when the store manager exists and either nonconsumables entry i - 3 is
        // bought (checked only once inited) or entry 8 is bought, so entry 8 alone adds all six.
        for (int i = 0; i < 10; ++i)
        {
            // локо магазина дня и ночи
            if (i > 3)
            {
                if (PELLATORStoreManager.Instance != null)
                {
                    // если хотя бы одно локо куплено значит доступен и слот
                    if ((PELLATORStoreManager.Instance.inited && PELLATORStoreManager.Instance.nonconsumables[i - 3].bought) ||
                        PELLATORStoreManager.Instance.nonconsumables[8].bought)
                    {
                        trainCount++;
                    }
                }
            }
            else if (Stats.IsTrainBuyed(i))
            {
                trainCount++;
            }
        }
        user.trains = trainCount;
    }

    public void UpdateInformation(){

		LevelPlayer.text = string.Empty + (Stats.Level + 1);

		user._id = "0";
		// The screenshot build writes fixed values into Stats and into the persImage and howNext
		// prefs, so they outlast this screen. Level 59 is the last table index and selects the top
		// rank below.
		if (AMConfigsParser.AMBuildParamsInside.build_type == "screenshot")
		{
			curLevel = 59;
			Stats.Exp = 19601;
            currentMoney = Stats.Exp;
            Stats.Level = curLevel;
			PlayerPrefsHelper.SetInt("persImage", 3);
			PlayerPrefsHelper.SetInt("howNext", 60);
			Stats.Tickets = 37;
			Stats.Passangers = 1349;
			Stats.Trips = 721;

		}
		else {
			user.level = Stats.Level + 1;
			curLevel = Stats.Level;
            currentMoney = Stats.Exp;
        }
		MainLevel.text = string.Empty + (curLevel + 1);
		user.gold = Stats.Gold;
		user.trips = Stats.Trips;
		user.passengers = Stats.Passangers;
		user.tickets = Stats.Tickets;
		user.online = true;
		user.name = PlayerPrefsHelper.GetString("namePlayer", "Player");
		Trips.text = string.Empty + user.trips;
		Passengers.text = string.Empty + user.passengers;
		Tickets.text = string.Empty + user.tickets;

        int trainCount = 0;
        for (int i = 0; i < 10; ++i)
        {
            // локо магазина дня и ночи
            if (i > 3)
            {
                if(PELLATORStoreManager.Instance)
                {
                    // если хотя бы одно локо куплено значит доступен и слот
                    if ((PELLATORStoreManager.Instance.inited && PELLATORStoreManager.Instance.nonconsumables[i - 3].bought) ||
                        PELLATORStoreManager.Instance.nonconsumables[8].bought)
                    {
                        trainCount++;
                    }
                }
            }
            else if (Stats.IsTrainBuyed(i))
            {
                trainCount++;
            }
        }
        user.trains = trainCount;

        user.pass_mod = (int)Stats.MainPassMood;

		int NextNum = UtilSkill.Instance.HowNextRank(Stats.Level);

		NextRank.text = string.Empty + Localizator.GetString("levelUp") + NextNum;

		#region zvanies

		// The four rank blocks run in ascending order, and each later match clears and overrides
		// the earlier one, so the highest threshold reached wins. At Stats.Level 40 the blocks for
		// 0, 14 and 39 run, leaving index 2 with zvanie_chief.
		if (Stats.Level >= 00) {
			foreach (Image ZV in ZvanieStatisticWindow) {
				ZV.enabled = false;
			}
			foreach (Image ZVM in ZvanieMain) {
				ZVM.enabled = false;
			}
			foreach(Image ZVA in Avatar){
				ZVA.enabled = false;
			}
			foreach (Image ZVP in Pers) {
				ZVP.enabled = false;
			}
			ZvanieStatisticWindow [0].enabled = true;
			ZvanieMain [0].enabled = true;
			Pers [0].enabled = true;
			Avatar [0].enabled = true;


			NameCurrentRank.text = Localizator.GetString("zvanie_3class");
		}
		if (Stats.Level >= 14) {
			foreach (Image ZV in ZvanieStatisticWindow) {
				ZV.enabled = false;
			}
			foreach (Image ZVM in ZvanieMain) {
				ZVM.enabled = false;
			}
			foreach(Image ZVA in Avatar){
				ZVA.enabled = false;
			}
			foreach (Image ZVP in Pers) {
				ZVP.enabled = false;
			}
			ZvanieStatisticWindow [1].enabled = true;
			ZvanieMain [1].enabled = true;
			Pers [1].enabled = true;
			Avatar [1].enabled = true;
			NameCurrentRank.text = Localizator.GetString("zvanie_2class");
		}
		if (Stats.Level >= 39) {
			foreach (Image ZV in ZvanieStatisticWindow) {
				ZV.enabled = false;
			}
			foreach (Image ZVM in ZvanieMain) {
				ZVM.enabled = false;
			}
			foreach(Image ZVA in Avatar){
				ZVA.enabled = false;
			}
			foreach (Image ZVP in Pers) {
				ZVP.enabled = false;
			}
			ZvanieStatisticWindow [2].enabled = true;
			ZvanieMain [2].enabled = true;
			Pers [2].enabled = true;
			Avatar [2].enabled = true;
			NameCurrentRank.text = Localizator.GetString("zvanie_chief");
		}
		if (Stats.Level >= 59) {
			foreach (Image ZV in ZvanieStatisticWindow) {
				ZV.enabled = false;
			}
			foreach (Image ZVM in ZvanieMain) {
				ZVM.enabled = false;
			}
			foreach(Image ZVA in Avatar){
				ZVA.enabled = false;
			}
			foreach (Image ZVP in Pers) {
				ZVP.enabled = false;
			}
			ZvanieStatisticWindow [3].enabled = true;
			ZvanieMain [3].enabled = true;
			Pers [3].enabled = true;
			Avatar [3].enabled = true;
			NameCurrentRank.text = Localizator.GetString("zvanie_superior");
		}
		#endregion
		#region Main Image Set in Statistics
		if (curLevel < 58) {
			PlayerPrefsHelper.SetInt ("howNext",UtilSkill.Instance.HowNextRank(curLevel));
		}
		#endregion
        if (curLevel < 58)
        {
            targetMoney = UtilSkill.Instance.IntervalMain[curLevel];
        }
        else
        {
            targetMoney = UtilSkill.Instance.IntervalMain[59];
        }
        // Both bars show progress within the current level: InverseLerp from the previous
        // threshold (0 at level 0) to the current one, clamped to 0..1. Thresholds 200 and 300
        // with Exp 250 give 0.5.
        FillMainScreen.fillAmount =  Mathf.InverseLerp(Stats.Level == 0? 0: UtilSkill.Instance.IntervalMain[Stats.Level-1]
            , UtilSkill.Instance.IntervalMain[Stats.Level],Stats.Exp);
        FillLevel.fillAmount = Mathf.InverseLerp(Stats.Level == 0 ? 0 : UtilSkill.Instance.IntervalMain[Stats.Level - 1]
            , UtilSkill.Instance.IntervalMain[Stats.Level], Stats.Exp);
    }

	public float CountNum(float value, float n) {
		float step = 2 * n / n;
		if (value < n) {
			value += step;
			return value;
		}
		else {
			value = n;
			return value;
		}
	}

	/// <summary>
	/// Counts the four numbers up from zero over two seconds of unscaled time, so it also runs
	/// while Time.timeScale is 0.
	/// </summary>
	IEnumerator CountLerp(UserProfile user) {
		float endTime =Time.unscaledTime + 2;

		tripsCur = user.trips;
		passCur = user.passengers;
		ticketsCur = user.tickets;
		moodCur = user.pass_mod;

		while (Time.unscaledTime < endTime)
		{ 
			// отнимаем текущее время от ожидаемого итогового времени

				float divide = (endTime - Time.unscaledTime) /2;
				// divide is the elapsed fraction: with 1.5 s left it is 1 - 0.75 = 0.25.
				divide = 1 -divide;

			Trips.text = string.Empty + (int)Mathf.Lerp (0, tripsCur, divide);
			MoodPass.text = string.Empty + (int)Mathf.Lerp (0, moodCur, divide) +"%";
			Passengers.text = string.Empty + (int)Mathf.Lerp (0, passCur, divide);
			Tickets.text = string.Empty + (int)Mathf.Lerp (0, ticketsCur, divide);

				yield return null;
		}
		// The loop exits before the fraction reaches 1, so the exact final values are written
		// here.
		Trips.text = string.Empty + tripsCur;
		MoodPass.text = string.Empty + moodCur + "%";
		Passengers.text = string.Empty + passCur;
		Tickets.text = string.Empty + ticketsCur;
	}
}

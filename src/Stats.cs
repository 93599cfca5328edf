/*
 * Keeps the player's persistent state in PlayerPrefsHelper under string keys: currency, progress
 * flags, per-train speed, damage, repair and color slot, weekly graph values and settings.
 * Per-item keys are built by appending a train name, index or day number to a fixed prefix. Each
 * getter supplies a default for a key that was never written. The Gold and NamePlayer setters also
 * copy the value into StatisticPlayer.Instance.user when that instance exists. CharacterMode goes
 * to PlayerPrefs directly instead of through the helper.
 */
using UnityEngine;

public static class Stats {
	private static int pointPeople = 5;
	private static int pointTicket = 2;
	public static bool needTutor;
	public static int TicketScore {
		get {
			// The constant 2 from pointTicket is exposed read-only.
			return Stats.pointTicket;
		}
	}
	public static float MainPassMood {
		get {
			// Both mood values read as 100 until something is stored.
			return PlayerPrefsHelper.GetFloat ("MainPassMood", 100);
		} set {
			PlayerPrefsHelper.SetFloat ("MainPassMood", value);
		}
	}
	public static float DayPassMood {
		get {
			return PlayerPrefsHelper.GetFloat ("DayPass", 100);
		} set {
			PlayerPrefsHelper.SetFloat ("DayPass", value);
		}
	}
	/// <summary>
	/// Maps "playerTrain" 0–3 to 5, 10, 15 and 20; any other value gives 5. Example: playerTrain 2
	/// returns 15.
	/// </summary>
	public static int GetBalanceSilver() {
		int TypePlayerTrain = PlayerPrefsHelper.GetInt ("playerTrain", 0);
		int NumberModif;
		switch (TypePlayerTrain) {
		case 0:
			NumberModif = 5;
			break;
		case 1:
			NumberModif = 10;
			break;
		case 2:
			NumberModif = 15;
			break;
		case 3:
			NumberModif = 20;
			break;
		default:
			NumberModif = 5;
			break;
		}
		return NumberModif;
	}
	/// <summary>
	/// "PassDensity" 0 yields 2; every other value yields 1.
	/// </summary>
	public static int GetBalanceExp() {
		int CalcLevel = PlayerPrefsHelper.GetInt ("PassDensity", 0);
		switch (CalcLevel) {
		case 0:
			return 2;
		case 1:
			return 1;
		case 2:
			return 1;
		default:
			return 1;
		}
	}
	public static int Silver {
		get {
			return PlayerPrefsHelper.GetInt ("Silver", 0);
		} 
		set {
			PlayerPrefsHelper.SetInt ("Silver", value);
		}
	}
	public static int Gold {
		get {
			// A player who has never saved Gold starts with 15, exactly the price SaveClick
			// charges for a paint save.
			return PlayerPrefsHelper.GetInt ("Gold", 15);
		}
		set {
			PlayerPrefsHelper.SetInt ("Gold", value);
			if (StatisticPlayer.Instance) {
				StatisticPlayer.Instance.user.gold = value;
			}
		}
	}
	public static int Exp {
		get {
			// Exp is stored under the key "Money".
			return PlayerPrefsHelper.GetInt ("Money", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("Money", value);
		}
	}
	public static int Level {
		get {
			return PlayerPrefsHelper.GetInt ("lvlP", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("lvlP", value);
		}
	}
	public static bool IsTrainAvailable(int i) {
		// Index 0 is always available and bought; any other index needs a nonzero stored flag.
		if (i == 0)
			return true;

		return PlayerPrefsHelper.GetInt ("TrainAvailable_" + i, 0) != 0;
	}
	public static void BuyTrain(int i) {
		// The index-based purchase sets both the bought and available flags, while
		// MakeTrainAvailable sets only the available flag.
		PlayerPrefsHelper.SetInt ("TrainBuyed_" + i, 1);
		PlayerPrefsHelper.SetInt ("TrainAvailable_" + i, 1);
	}
	public static bool IsTrainBuyed(int i) {
		if (i == 0)
			return true;

		return PlayerPrefsHelper.GetInt ("TrainBuyed_" + i, 0) != 0;
	}
	/// <summary>
	/// The name-based overloads use their own "TrainNameBuyed_" keys and are independent of the
	/// index-based flags.
	/// </summary>
	public static bool IsTrainBuyed(string NameTrain) {
		return PlayerPrefsHelper.GetInt ("TrainNameBuyed_" + NameTrain, 0) != 0;
	}
	public static void BuyTrain(string NameTrain) {
		PlayerPrefsHelper.SetInt ("TrainNameBuyed_" + NameTrain, 1);
	}
	public static void MakeTrainAvailable(int i) {
		PlayerPrefsHelper.SetInt ("TrainAvailable_" + i, 1);
	}

	public static bool IsLevelAvailable(int i) {
		if (i == 0)
			return true;
		
		return PlayerPrefsHelper.GetInt ("LevelAvailable_" + i, 0) != 0;
	}

	public static void MakeLevelAvailable(int i) {
		PlayerPrefsHelper.SetInt ("LevelAvailable_" + i, 1);
	}

	public static int GetModeGame() {
		return PlayerPrefsHelper.GetInt ("ModeGame", 1);
	}

	public static void SetModeGame(int i) {
		PlayerPrefsHelper.SetInt ("ModeGame", i);
	}

	public static float GetSpeedTrain (string NameTrain) {
		// On the first call for a name, ResetMaxSpeed stores its default before the read. Example:
		// "TatraT3" returns 65, and an unlisted name returns 80.
		if(PlayerPrefsHelper.HasKey("maxSpeedTrain"+NameTrain))
			return PlayerPrefsHelper.GetFloat ("maxSpeedTrain"+NameTrain, 0); 
		else {
			ResetMaxSpeed (NameTrain);
			return PlayerPrefsHelper.GetFloat ("maxSpeedTrain"+NameTrain, 0);
		}
	}

	public static float GetDamageTrain (string NameTrain) {
		return PlayerPrefsHelper.GetFloat ("damageSpeed" + NameTrain, 0); 
	}

	public static void ResetDamageTrain (string NameTrain) {
		PlayerPrefsHelper.SetFloat ("damageSpeed" + NameTrain, 0);
	}

	public static void SetDamageTrain (string NameTrain, float HowDamage) {
		float DSpeed = PlayerPrefsHelper.GetFloat ("damageSpeed" + NameTrain, 0);
		// Damage keeps accumulating only while the stored value is below 40, so it can pass 40
		// once. Example: 38 + 5 stores 43, and later calls change nothing.
		if (DSpeed < 40) {
			DSpeed += HowDamage;
			PlayerPrefsHelper.SetFloat ("damageSpeed" + NameTrain, DSpeed);
		}
	}
	
	public static void SetSpeedTrain (string NameTrain) {
		float MSpeed = GetSpeedTrain (NameTrain);
		// Each call lowers the maximum by 4 with a floor of 15. Example: 80 becomes 76, and 17
		// becomes 15.
		MSpeed -= 4;
		if(MSpeed<15)
			MSpeed = 15;
		PlayerPrefsHelper.SetFloat ("maxSpeedTrain" + NameTrain, MSpeed);
	}

	public static void ResetMaxSpeed (string NameTrain) {
		// Names not listed fall to the default of 80.
		float someSpeed = 80f;
		switch (NameTrain) {
		case "TatraT3":
			someSpeed = 65f;
			break;
		case "81-717.2M":
			someSpeed = 80f;
			break;
		case "81-717.5":
			someSpeed = 85f;
			break;
		case "81-717.5M":
			someSpeed = 85f;
			break;
		case "AYG-27":
			someSpeed = 90f;
			break;
		case "81-540.2":
			someSpeed = 80f;
			break;
		case "81-740":
			someSpeed = 80f;
			break;
		case "81-707.E":
			someSpeed = 80f;
			break;
		case "F76":
			someSpeed = 80f;
			break;
		case "BRC-482":
			someSpeed = 80f;
			break;
		case "R-68":
			someSpeed = 80f;
			break;
		case "Santa":
			someSpeed = 80f;
			break;
		case "Halloween":
			someSpeed = 80f;
			break;
		case "81-720":
			someSpeed = 100f;
			break;
		case "81-722":
			someSpeed = 100f;
			break;
		case "KZ25":
			someSpeed = 100f;
			break;
		case "M200":
			someSpeed = 120f;
			break;
		case "2K19":
			someSpeed = 120f;
			break;
		case "81-7021":
			someSpeed = 90f;
			break;
		default:
			someSpeed = 80f;
			break;
		}
		PlayerPrefsHelper.SetFloat ("maxSpeedTrain" + NameTrain, someSpeed);
	}
	public static void ResetMaxSpeedFill (string NameTrain) {
		// Writes a per-name "maxSpeedFill" value; names not listed get 0.4.
		float someSpeed = 0.4f;
		switch (NameTrain) {
		case "TatraT3":
			someSpeed = 0.2f;
			break;
		case "81-717.2M":
			someSpeed = 0.3f;
			break;
		case "81-717.5":
			someSpeed = 0.35f;
			break;
		case "81-717.5M":
			someSpeed = 0.35f;
			break;
		case "AYG-27":
			someSpeed = 0.4f;
			break;
		case "81-540.2":
			someSpeed = 0.6f;
			break;
		case "81-740":
			someSpeed = 0.55f;
			break;
		case "81-707.E":
			someSpeed = 0.3f;
			break;
		case "F76":
			someSpeed = 0.4f;
			break;
		case "BRC-482":
			someSpeed = 0.45f;
			break;
		case "R-68":
			someSpeed = 0.35f;
			break;
		case "Santa":
			someSpeed = 0.3f;
			break;
		case "Halloween":
			someSpeed = 0.3f;
			break;
		case "81-720":
			someSpeed = 0.45f;
			break;
		case "81-722":
			someSpeed = 0.6f;
			break;
		case "KZ25":
			someSpeed = 0.45f;
			break;
		case "M200":
			someSpeed = 1f;
			break;
		case "2K19":
			someSpeed = 0.6f;
			break;
		default:
			someSpeed = 0.4f;
			break;
		}
		PlayerPrefsHelper.SetFloat ("maxSpeedFill" + NameTrain, someSpeed);
	}

	public static void SetDamaged (string NameTrain, bool choice) {
		if(choice)
			PlayerPrefsHelper.SetInt ("damagedTrain"+NameTrain, 1);
		else
			PlayerPrefsHelper.SetInt ("damagedTrain"+NameTrain, 0);
	}
	
	public static bool GetDamaged (string NameTrain) {
		// Only a stored 1 counts as damaged.
		if (PlayerPrefsHelper.GetInt("damagedTrain"+NameTrain, 0) == 1)
			return true;
		else
			return false;
	}

	public static void SetRepair (string NameTrain, bool choice) {
		// Both branches clear the damaged flag; only the repair flag follows choice.
		if (choice) {
			PlayerPrefsHelper.SetInt ("repairTrain" + NameTrain, 1);
			PlayerPrefsHelper.SetInt ("damagedTrain"+NameTrain, 0);
		} else {
			PlayerPrefsHelper.SetInt ("repairTrain" + NameTrain, 0);
			PlayerPrefsHelper.SetInt ("damagedTrain"+NameTrain, 0);
		}
	}

	public static bool RepairProccess(string NameTrain) {
		if (PlayerPrefsHelper.GetInt("repairTrain"+NameTrain, 0) == 1)
			return true;
		else
			return false;
	}

	public static int Trips {
		get {
			return PlayerPrefsHelper.GetInt ("trips", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("trips", value);
		}
	}

	public static int Passangers {
		get {
			return PlayerPrefsHelper.GetInt ("passengers", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("passengers", value);
		}
	}

	public static int Tickets {
		get {
			return PlayerPrefsHelper.GetInt ("tickets", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("tickets", value);
		}
	}

	public static int TotalPassangers {
		get {
			return PlayerPrefsHelper.GetInt ("TotalPassangers", 0);
		}
		set {
			PlayerPrefsHelper.SetInt ("TotalPassangers", value);
		}
	}

	public static string NamePlayer {
		get { 
			return PlayerPrefsHelper.GetString ("namePlayer", "Player");
		}
		set { 
			PlayerPrefsHelper.SetString ("namePlayer", value);
			if (StatisticPlayer.Instance) {
				StatisticPlayer.Instance.user.name = value;
			}
		}
	}

	public static string CurrentReason {
		get{ 
			return PlayerPrefsHelper.GetString ("CurrentReason", "Empty");
		} 
		set{
			PlayerPrefsHelper.SetString ("CurrentReason", value);
		}
	}

	public static int MapAccess2 {
		get { 
			return PlayerPrefsHelper.GetInt ("mapAccess2", 0);
		}
		set { 
			PlayerPrefsHelper.SetInt ("mapAccess2", value); }
	}

	public static int MapAccess3 {
		get { 
			return PlayerPrefsHelper.GetInt ("mapAccess3", 0); 
		} 
		set {
			PlayerPrefsHelper.SetInt ("mapAccess3", value);
		}
	}

	public static int MapAccess4 {
		get { 
			return PlayerPrefsHelper.GetInt ("mapAccess4", 0); 
		} 
		set { 
			PlayerPrefsHelper.SetInt ("mapAccess4", value);
		}
	}

	public static float MaxWeek(int i) {
		float maxWeek = 0;
		// Indexes 0–2 scan a week through LoadMaxWeek; any other index returns 0.
		switch (i) {
		case 0:
			maxWeek = LoadMaxWeek (i);
			break;
		case 1:
			maxWeek = LoadMaxWeek (i);
			break;
		case 2:
			maxWeek = LoadMaxWeek (i);
			break;
		default:
			maxWeek = 0;
			break;
		}
		return maxWeek;
	}
	static float LoadMaxWeek(int input) {
		float maxWeek = 0;
		// Finds the largest of the seven days, 0–6, starting from 0, so an all-negative week
		// returns 0. Input 0 always returns 100.
		for (int i = 0; i < 7; i++) {
			float day=0;
			switch (input) {
			case 0:
				day = 100;
				break;
			case 1:
				day = GetDayGraph("DayTrips", i);
				break;
			case 2:
				day = GetDayGraph("DayTickets", i);
				break;
			default:
				day = 0;
				break;
			}
			if (day > maxWeek) {
				maxWeek=day;};
		}
		return maxWeek;
	}

	public static float GetDayGraph (string type, int numDay) {
		// The key is type followed by the day number, for example "DayTrips3"; string.Empty adds
		// nothing.
		return PlayerPrefsHelper.GetFloat (type + string.Empty + numDay, 0);
	}
	public static void SetDayGraph (string type, int numDay, float value) {
		// "DayMood" overwrites the day's value; every other type adds to it. Example: DayTrips2 at
		// 3 plus 2 stores 5.
		if (type == "DayMood") {
			ResetDayGraph (type, numDay, value);
		} else {
			float total = PlayerPrefsHelper.GetFloat (type + string.Empty + numDay, 0);
			total += value;
			PlayerPrefsHelper.SetFloat (type + string.Empty + numDay, total);
		}
	}
	public static void ResetDayGraph (string type, int numDay, float value) {
		PlayerPrefsHelper.SetFloat (type + string.Empty + numDay, value);
	}

// Сохранение цветов
	public static void SetColorTrain (string NameTrain, int Color) {
		PlayerPrefsHelper.SetInt ("TrainColor" + NameTrain, Color);
	}
	public static int GetColorTrain (string NameTrain) {
		// Defaults to slot 0, which ColorChangerController.OpenSlot uses directly as an index into
		// savedSlots.
		return PlayerPrefsHelper.GetInt ("TrainColor" + NameTrain, 0);
	}

	public static void SetGameTrain (string NameTrain) {
		PlayerPrefsHelper.SetString ("GameTrain", NameTrain);
	}

	public static string GetGameTrain () {
		return PlayerPrefsHelper.GetString ("GameTrain", "81-717.2M");
	}

	public static ControlManager.ControlsType GetTypeSpeed () {
		// The stored name is compared with each enum name in turn, and anything unrecognised falls
		// back to StandartSlider.
		if (PlayerPrefsHelper.GetString ("TypeSpeed", ControlManager.ControlsType.StandartSlider.ToString()) == ControlManager.ControlsType.StandartSlider.ToString())
			return ControlManager.ControlsType.StandartSlider;
		if (PlayerPrefsHelper.GetString ("TypeSpeed", ControlManager.ControlsType.StandartSlider.ToString()) == ControlManager.ControlsType.FixedSlider.ToString())
			return ControlManager.ControlsType.FixedSlider;
		if (PlayerPrefsHelper.GetString ("TypeSpeed", ControlManager.ControlsType.StandartSlider.ToString()) == ControlManager.ControlsType.SwitchSlider.ToString())
			return ControlManager.ControlsType.SwitchSlider;
		return ControlManager.ControlsType.StandartSlider;
	}

	public static void SetTypeSpeed (ControlManager.ControlsType type) {
		PlayerPrefsHelper.SetString ("TypeSpeed", type.ToString ());
	}

	public static float GetMetric () {
		return PlayerPrefsHelper.GetFloat ("SpeedMetrica", 1f);
	}

	public static void SetMetric (bool KPH) {
		// true stores 1 and false stores 1.65; GetMetric returns 1 when nothing is stored.
		if (KPH) {
			PlayerPrefsHelper.SetFloat ("SpeedMetrica", 1f);
		} else {
			PlayerPrefsHelper.SetFloat ("SpeedMetrica", 1.65f);
		}
	}

	public static string GetInformatorVoice () {
		return PlayerPrefsHelper.GetString ("InformatorVoice", "female");
	}

	public static void SetInformatorVoice (string inputVoice) {
		PlayerPrefsHelper.SetString ("InformatorVoice", inputVoice);
	}

	public static string GetLightingMode () {
		return PlayerPrefsHelper.GetString ("LightingSystem", "Basic");
	}

	public static void SetLightingMode (string inputSystem) {
		PlayerPrefsHelper.SetString ("LightingSystem", inputSystem);
	}

	// интенсивность трафика
	public static void SetTraffic (int Type) {
		PlayerPrefsHelper.SetInt ("TrafficBots", Type);
	}
	public static int GetTraffic () {
		return PlayerPrefsHelper.GetInt ("TrafficBots", 0);
	}
	// интервалы
	public static void SetInterfals (bool Param) {
		PlayerPrefsHelper.SetBool ("IntervalsGame", Param);
	}
	public static bool GetIntervals () {
		// Reads the flag without passing a default.
		return PlayerPrefsHelper.GetBool ("IntervalsGame");
	}

	public static string LevelAsset {
		get { return PlayerPrefsHelper.GetString("mapAsset", "game0"); } 
		set {
			// The setter logs through MyInjectClass and Debug.Log around the write; the getter
			// returns "game0" when unset.
			MyInjectClass.debugSrackInfo();
			MyInjectClass.debugInfo("scene"+value);
			PlayerPrefsHelper.SetString("mapAsset", value);
			Debug.Log("Запись в бандл имени_" + value);
		}
	}

	public static int CharacterMode {
		get {
			// Bypasses PlayerPrefsHelper and reads and writes PlayerPrefs directly.
			return PlayerPrefs.GetInt("CharacterMode", 0);
		} set { 
			PlayerPrefs.SetInt("CharacterMode", value);
		}
	}

	public static int WeatherType {
		get {
			return PlayerPrefsHelper.GetInt("CurrentWeather", 0);
		}
		set {
			PlayerPrefsHelper.SetInt("CurrentWeather", value);
		}
	}
}

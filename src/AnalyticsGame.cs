using UnityEngine;

public static class AnalyticsGame
{
	public static void ControlCamera() { Send("ControlCamera"); }
	public static void DailyTask() { Send("DailyTask"); }
	public static void Depo() { Send("Depo"); }
	public static void FailInAppBuy() { Send("FailInAppBuy"); }
	public static void LevelMachinist() { Send("LevelMachinist"); }
	public static void LoadScene() { Send("LoadScene"); }
	public static void OpenShelude() { Send("OpenShelude"); }
	public static void OpenStatistic() { Send("OpenStatistic"); }
	public static void Profile() { Send("Profile"); }
	public static void ProfileNameSet() { Send("ProfileNameSet"); }
	public static void Reward_video_BuyTrain_Buy() { Send("Reward_video_BuyTrain_Buy"); }
	public static void Reward_video_BuyTrain_Show() { Send("Reward_video_BuyTrain_Show"); }
	public static void Reward_video_BuyTrain_Succes() { Send("Reward_video_BuyTrain_Succes"); }
	public static void Reward_video_Open() { Send("Reward_video_Open"); }
	public static void Reward_video_Show() { Send("Reward_video_Show"); }
	public static void Reward_video_Success() { Send("Reward_video_Success"); }
	public static void SettingsClick() { Send("SettingsClick"); }
	public static void ShowADS() { Send("ShowADS"); }
	public static void TaskHorn() { Send("TaskHorn"); }
	public static void TaskLine() { Send("TaskLine"); }
	public static void TaskNoTicket() { Send("TaskNoTicket"); }
	public static void TaskPassengersDone() { Send("TaskPassengersDone"); }
	public static void TaskSayStation() { Send("TaskSayStation"); }
	public static void TaskTrain() { Send("TaskTrain"); }
	public static void TaskTrip() { Send("TaskTrip"); }
	public static void TicketFastBrake() { Send("TicketFastBrake"); }
	public static void TicketSkip() { Send("TicketSkip"); }
	public static void TicketSpeed() { Send("TicketSpeed"); }
	public static void TicketWrongStop() { Send("TicketWrongStop"); }
	public static void VideoWatched() { Send("VideoWatched"); }

	public static void DailyBonus(int day) { Send("DailyBonus", day); }
	public static void SelectLine(int line) { Send("SelectLine", line); }
	public static void SelectMode(int mode) { Send("SelectMode", mode); }
	public static void SelectTrain(int train) { Send("SelectTrain", train); }
	public static void SelectViewMenu(int view) { Send("SelectViewMenu", view); }
	public static void SessionLevel(int time, int line) { Send("SessionLevel", time, line); }
	public static void SessionLevelFail(int time, int line) { Send("SessionLevelFail", time, line); }
	public static void SessionPassangerLevelFail(int time, string reason) { Send("SessionPassangerLevelFail", time, reason); }
	public static void SetPassDensity(string density) { Send("SetPassDensity", density); }
	public static void SetQuality(string quality) { Send("SetQuality", quality); }
	public static void StartPassangerLevel(string level) { Send("StartPassangerLevel", level); }
	public static void StationEnter(string station) { Send("StationEnter", station); }

	private static void Send(string eventName, params object[] values)
	{
		string line = "[Analytics] " + eventName;
		foreach (object value in values)
			line += " " + value;
		Debug.Log(line);
	}
}

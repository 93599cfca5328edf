/*
 * Fills a train info panel with name, output, speed, capacity, weight and a coloured, localized
 * type label. Start registers the static instance. After 0.3 s it triggers the first train's
 * result, so the panel shows data before the player picks a train.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTrainsData : MonoBehaviour {
	public static InfoTrainsData Instance;
	public GameObject FirstTrain;
	public Text NameUI, SpeedUI, MaxPutUI, PeopleUI, WeightUI;
	string lang;
	public Text TypeTrain;

	public Color32 StandartColor;
	public Color32 RetroColor;
	public Color32 LegendColor;
	public Color32 RareColor;
	public Color32 HolidayColor;

	void Start () {
		Instance = this;
		if (Application.systemLanguage == SystemLanguage.Russian) {
			lang = "kVt";
		} else {
			lang = "kVt";
		}
		Invoke ("SetFirst", 0.3f);
	}

	void SetFirst() {
		FirstTrain.GetComponent<ParamsTrain>().OnClickResult(0);
	}
	
	public void SetInfo(string NameTrain, float MaxSpeed, float MaxOutPut,
		float Weight,float PeopleCapacity, string inputType){
		NameUI.text = NameTrain;
		// Shows the given output, then 'x', then twice the absolute stored speed for this train
		// name truncated to an int, then the unit suffix. For example, output 4 and a stored speed
		// of -1.6 give '4x3' followed by the suffix.
		MaxPutUI.text = MaxOutPut + "x" + (int)Mathf.Abs(Stats.GetSpeedTrain(NameTrain) * 2) + lang;
		// The speed is truncated toward zero after taking its absolute value, so -59.9 shows as
		// 59.
		SpeedUI.text = (int)Mathf.Abs(MaxSpeed) + " " + Localizator.GetString("KPHLoc");
		PeopleUI.text = "" + PeopleCapacity;
		WeightUI.text = "" + Weight;

		// Any type string not listed falls back to the standard label and colour.
		switch (inputType) {
		case "standart":
			TypeTrain.text = Localizator.GetString ("type_standart");
			TypeTrain.color = StandartColor;
			break;
		case "retro":
			TypeTrain.text = Localizator.GetString ("type_retro");
			TypeTrain.color = RetroColor;
			break;
		case "legend":
			TypeTrain.text = Localizator.GetString ("type_legend");
			TypeTrain.color = LegendColor;
			break;
		case "rare":
			TypeTrain.text = Localizator.GetString ("type_rare");
			TypeTrain.color = RareColor;
			break;
		case "holiday":
			TypeTrain.text = Localizator.GetString ("type_holiday");
			TypeTrain.color = HolidayColor;
			break;
		default:
			TypeTrain.text = Localizator.GetString ("type_standart");
			TypeTrain.color = StandartColor;
			break;
		}
	}
}

/*
 * Shows a train's silver price and switches its lock look by Stats.IsTrainBuyed. It does this once
 * at Start and again on every "UpdatePrices" event while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiTrainInfo : MonoBehaviour {
	public Text SilverPrice;
	public GameObject Lock;
	public GameObject[] Access;
	public GameObject[] Locked;
	public Image IconTrain;
	public string Silver;
	public string NameTrain;
	public Color32 None;

	void OnEnable(){
		EventAgregator.AddListener ("UpdatePrices", UpdateInfo);
	}

	void Start(){
		UpdateInfo ();
	}

	void OnDisable(){		
		EventAgregator.RemoveListener ("UpdatePrices", UpdateInfo);
	}

	public void UpdateInfo(){

		SilverPrice.text = "" + Silver;
		// Bought trains hide Lock and show every Access object; unbought ones do the reverse and
		// tint the icon with None.
		if (Stats.IsTrainBuyed (NameTrain)) {
			Lock.SetActive (false);
			IconTrain.color = Color.white;
			foreach (GameObject go in Access) {
				go.SetActive (true);
			}
			foreach (GameObject go in Locked) {
				go.SetActive (false);
			}
		} else {
			Lock.SetActive (true);
			IconTrain.color = None;
			foreach (GameObject go in Access) {
				go.SetActive (false);
			}
			foreach (GameObject go in Locked) {
				go.SetActive (true);
			}
		}
	}
}

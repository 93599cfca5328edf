/*
 * Pushes a train's biography and stats to BiographyManager when the menu is on train selection,
 * and hides the bio button otherwise. It checks on enable and again half a second after each
 * "PlayBtn" event.
 */
using UnityEngine;

public class BioItem : MonoBehaviour
{
	private void OnEnable(){
		EventAgregator.AddListener ("PlayBtn", Delay);
		Check ();
	}

	private void OnDisable(){
		EventAgregator.RemoveListener ("PlayBtn", Delay);
	}

	private void Check(){
		if (BiographyManager.Instance != null && MenuController.Instance != null) {
			if (BioEnable == true && MenuController.Instance.StatusMenu == MenuController.statusMenu.selectTrains) {
				BiographyManager.Instance.BioBtn.SetActive (true);
				// With KeyBio empty, tempBio keeps its previous value, which starts as null.
				if (KeyBio != string.Empty) {
					this.tempBio = Localizator.GetString (KeyBio);
				}
				BiographyManager.Instance.SetInfo (tempBio, Power, Lenght, Capacity, Weight, Flags, Photos);
			} else {
				BiographyManager.Instance.BioBtn.SetActive (false);
			}
		}
	}

	void Delay(){
		Invoke ("Check", 0.5f);
	}

	public Sprite[] Photos;
	public Sprite[] Flags;
	public string KeyBio;
	public string Weight;
	public string Capacity;
	public string Power;
	public string Lenght;
	public bool BioEnable;
	private string tempBio;
}

/*
 * Rating prompt. It shows the star row until a rating has been recorded and lights the first N
 * stars for a chosen rating. For four or five stars it also opens the store page picked by the
 * target flags and closes the prompt. Any SetStar call records "Rated", so the row stays hidden on
 * later enables.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsManager : MonoBehaviour
{
	//Содержит текущую картинку для вывода
	public Image Photo1;
	public Image Photo2;
	//Массив с картинками для установки текущей картинки
	public Sprite[] PhotoDevelop;
	public Sprite[] PhotoDevelop2;

	public GameObject StarsContainer;
	//Ссылка на игру
	public string urlGooglePlay;
	public string Amazon, AppStore, WinStore;
	public GameObject[] Stars;
	public bool AmazonTarget, AppStoreTarget, WinStoreTarget, GPTarget;

	private void OnEnable ()
	{
		// Only the key's presence matters, not its stored value.
		if (PlayerPrefsHelper.HasKey ("Rated")) {
			StarsContainer.SetActive (false);
			return;
		} else {
			StarsContainer.SetActive (true);
		}

	}

	//Выбрать количество звезд для вывода спасиба
	public void SetStar (int NumStars)
	{
		SoundPlayer.Instance.PlayClick ();
		// Values outside 1 to 5 light nothing but are still recorded as rated below. Stars needs
		// at least five entries for case 5.
		switch (NumStars) {
		case 1:
			foreach (GameObject go in Stars) {
				go.SetActive (false);
			}
			Stars [0].SetActive (true);
			break;
		case 2:
			foreach (GameObject go in Stars) {
				go.SetActive (false);
			}
			Stars [0].SetActive (true);
			Stars [1].SetActive (true);
			break;
		case 3:
			foreach (GameObject go in Stars) {
				go.SetActive (false);
			}
			Stars [0].SetActive (true);
			Stars [1].SetActive (true);
			Stars [2].SetActive (true);
			break;
		case 4:
			foreach (GameObject go in Stars) {
				go.SetActive (false);
			}
			Stars [0].SetActive (true);
			Stars [1].SetActive (true);
			Stars [2].SetActive (true);
			Stars [3].SetActive (true);
			OpenLink ();
			break;
		case 5:
			Stars [0].SetActive (true);
			foreach (GameObject go in Stars) {
				go.SetActive (false);
			}
			Stars [0].SetActive (true);
			Stars [1].SetActive (true);
			Stars [2].SetActive (true);
			Stars [3].SetActive (true);
			Stars [4].SetActive (true);
			OpenLink ();
			break;
		}
		PlayerPrefsHelper.SetBool ("Rated", true);
	}
	//Открыть ссылку в браузере для отправки рейтинга
	public void OpenLink ()
	{
		string AppLink = string.Empty;
		// Checks run in order and each one overrides the last, so with several flags set WinStore
		// wins, then Amazon, then Google Play, then App Store.
		if (AppStoreTarget == true) { 
			AppLink = AppStore;
		}
		if (GPTarget == true) {
			AppLink = urlGooglePlay; 
		}
		if (AmazonTarget == true) {
			AppLink = Amazon;
		}
		if (WinStoreTarget == true) {
			AppLink = WinStore;
		}
		Application.OpenURL (AppLink);
		CheckClose ();
	}
	//Закрыть окно
	void CheckClose ()
	{
		StarsContainer.SetActive (false);
	}
	//Выбрать картинку
	public void SetPhotos (int Num)
	{
		// Both sprite arrays must have an entry at Num.
		Photo1.sprite = PhotoDevelop [Num];
		Photo2.sprite = PhotoDevelop2 [Num];
	}



}

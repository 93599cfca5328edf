/*
 * Shows a limited-time item while SalesManager reports an active sale. A once-a-second Tick
 * updates the countdown text, hides the lock and shows the train name. When the sale ends, through
 * the "StopLimited" event or a Tick that finds no sale, OffItem stops ticking, clears showSales
 * and locks the item. The same steps run again 0.2 s later through OffItem2. OnEnable adds the
 * listener and the repeating call, and OnDisable removes both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LimitedActivator : MonoBehaviour
{
	public Text TimerItem;
	public GameObject Lock;
	public GameObject NameTrain;

	// Use this for initialization
	void OnEnable () {
		EventAgregator.AddListener ("StopLimited", OffItem);
		// When no SalesManager exists at enable time, neither ticking nor locking starts and the
		// item keeps its current look.
		if (SalesManager.Instance != null){
			if (SalesManager.Instance.showSales == true) {
				InvokeRepeating ("Tick", 0f, 1f);
			} else
				OffItem ();
		}
	}

	void OnDisable()
	{
		EventAgregator.RemoveListener ("StopLimited", OffItem);
		CancelInvoke ("Tick");
	}

	public void Tick()
	{
		if (SalesManager.Instance != null) {
			if (SalesManager.Instance.showSales == true) {
				TimerItem.enabled = true;
				TimerItem.text = SalesManager.Instance.GetTime ();
				Lock.SetActive (false);
				NameTrain.SetActive (true);
			} else {
				OffItem ();
			}
		} else {
			OffItem ();
		}
	}

	public void OffItem()
	{
		CancelInvoke ("Tick");
		SalesManager.Instance.showSales = false;
		TimerItem.enabled = false;
		Lock.SetActive (true);
		NameTrain.SetActive (false);
		Invoke ("OffItem2", 0.2f);
	}

	void OffItem2()
	{
		CancelInvoke ("Tick");
		SalesManager.Instance.showSales = false;
		TimerItem.enabled = false;
		Lock.SetActive (true);
		NameTrain.SetActive (false);
	}
}

/*
 * Sample calls into the store manager: looking up items by ID, buying with OnDone as the success
 * callback, logging restore results and clearing saved preferences.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class example : MonoBehaviour {	


	// Use this for initialization
	void Start () {
		PELLATORStoreManager.onRestorePurchases += OnRestorePurchases;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ResetPlayerPrefs(){
		PlayerPrefsHelper.DeleteAll ();
	}

	public void GetInfo(string id){
		var item = PELLATORStoreManager.Instance.FindItemByID (id);
		var title = item.Title;
		var descr = item.description;
		var price = item.price;


		if(item.type == ProductType.Consumable){
			var currItem = item as PELLATORItemConsumable;
			var val = currItem.value.ToString ();
		}else if(item.type == ProductType.NonConsumable){
			var currItem = item as PELLATORItemNonconsumable;
			var val = currItem.bought.ToString ();
		}

		Debug.Log ("Item " + title + "\n" + descr + " price = " + price);
	}

	public void Buy(string id){
		var item = PELLATORStoreManager.Instance.FindItemByID (id);



		if (item != null) {
			// Only OnDone is passed, so the failure argument stays null.
			PELLATORStoreManager.Instance.BuyItem (item, OnDone);
		} else {
			Debug.LogError("Айтемы то назначь сначала");
		}


	}

	void OnDone(PELLATORItemBase item){
		// Only the item with app ID "gold" credits currency; for example, a consumable with value
		// 100 raises a balance of 50 to 150.
		if (item.id == "gold") {
			var i = item as PELLATORItemConsumable;
			if (i != null)
				PELLATORGold.Value += i.value;
		}

		Debug.Log ("done");
	
	
	}

	void OnFail(PELLATORItemBase item){
		Debug.Log ("fail with " + item.id);

	}

	/// <summary>
	/// Receives the restore result through the static hook that Start subscribes to, and logs
	/// whether restoring succeeded.
	/// </summary>
	void OnRestorePurchases(bool result){
		if (result) {			
			Debug.Log ("succesfully restored");
		} else {
			Debug.Log ("failed to restore");
		}
	}
}

/*
 * Single persistent scene object that gathers the configured items, picks a store backend and
 * forwards lookups, purchases and restores to it. Awake keeps the first instance and destroys
 * later ones, and Init then fills the all list and starts the backend with it. Purchase callbacks
 * go straight to the backend, while restore results pass through the static onRestorePurchases
 * hook.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PELLATORStoreManager : MonoBehaviour {
	public bool fakeStore;	

	public PELLATORItemConsumable[]    	consumables;
	public PELLATORItemNonconsumable[]   nonconsumables;
	public PELLATORItemSubscription[]  	subscriptions;

	public List<PELLATORItemBase> all = new List<PELLATORItemBase>();

	public static PELLATORStoreManager Instance;
	/// <summary>
	/// The lambda in Restore reads this field only when a result arrives, so handlers added after
	/// Init, as in example.Start, still fire.
	/// </summary>
	public static Action<bool> onRestorePurchases = OnRestorePurchases;
	/// <summary>
	/// Init hands the backend the delegate value held at that moment, so handlers added to onInit
	/// after Init runs are not reached.
	/// </summary>
	public static Action<bool> onInit = OnInit;



	internal PELLATORStoreBase store;

	/// <summary>
	/// store is assigned in Init, so this is usable only after the manager's Awake has run.
	/// </summary>
	public bool inited{
		get{ return store.inited; }
	}

	/// <summary>
	/// Returns the first item in all whose app ID or any market ID equals id, or null when nothing
	/// matches.
	/// </summary>
	public PELLATORItemBase FindItemByID(string id){
		foreach (var i in all) {
			if(i.id == id)
				return i;
			if(i.idTVOS == id)
				return i;
			if(i.idAmazon == id)
				return i;
			if(i.idIOS == id)
				return i;
			if(i.idOSX == id)
				return i;
			if(i.idGooglePlay == id)
				return i;
			if(i.idWindowsStore == id)
				return i;
		}
		return null;
	}

	private void Awake(){
		if (Instance) {
			Destroy (this.gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
		Init ();	
	}
	void Init(){


		if (fakeStore) {
			store = new PELLATORStoreFake ();
		} else if (Application.platform == RuntimePlatform.Android){
			store = new PELLATORStoreUIAP();
		}
		else {
			store = new PELLATORStoreUIAP();
		}
		store.onInit += onInit;
	
		// The list order is consumables, then non-consumables, then subscriptions, which is also
		// the search order of FindItemByID.
		all.AddRange (consumables);
		all.AddRange (nonconsumables);
		all.AddRange (subscriptions);

		Debug.Log ("[DDDSTORE]: trying to init store");
		store.Init (all.ToArray());
	}

	public void UpdateItemInformation(PELLATORItemBase item, string locTitle, string locDescription, string locPrice){
		item.Title = locTitle;
		item.description = locDescription;
		item.price = locPrice;
	}

	public void BuyItem(PELLATORItemBase item, Action<PELLATORItemBase> success, Action<PELLATORItemBase> failure = null)		
	{
        MyInjectClass.debugInfo("PELLATORStoreManager->BuyItem(PELLATORItemBase item)->item:" + item.id);
        MyInjectClass.debugInfo("PELLATORStoreManager->BuyItem(PELLATORItemBase item)->item:" + item.Title);

        store.Buy (item, success, failure);
	}

	public void Restore(){
		store.Restore (
			(obj) => {
				onRestorePurchases(obj);
			}
		);
	}

	static void OnRestorePurchases(bool a){}
	static void OnInit(bool a){}

}

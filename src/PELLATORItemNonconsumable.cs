/*
 * Non-consumable item whose bought flag is kept through PlayerPrefsHelper under
 * "InApp.NonConsumable." plus its app ID, so two items sharing an id share one flag.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

[Serializable]
public class PELLATORItemNonconsumable: PELLATORItemBase {

	protected override ProductType GetItemType ()	{
		return ProductType.NonConsumable;
	}
	protected override bool GetBought ()	{		
		return PlayerPrefsHelper.GetBool ("InApp.NonConsumable." + id);
	}	
	protected override void SetBought (bool val){
		PlayerPrefsHelper.SetBool ("InApp.NonConsumable." + id, val);
	}

}

/*
 * Subscription item whose bought flag is kept like the non-consumable one, but under the separate
 * "InApp.Subscription." key prefix, so the two kinds never collide.
 */
using System;
using UnityEngine.Purchasing;

[Serializable]
public class PELLATORItemSubscription : PELLATORItemBase {

	protected override ProductType GetItemType ()	{
		return ProductType.Subscription;
	}	
	protected override bool GetBought ()	{		
		return PlayerPrefsHelper.GetBool ("InApp.Subscription." + id);
	}	
	protected override void SetBought (bool val){
		PlayerPrefsHelper.SetBool ("InApp.Subscription." + id, val);
	}
}

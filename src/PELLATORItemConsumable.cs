/*
 * Consumable item that carries an amount in value; it always reports not bought and ignores
 * attempts to set that flag.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;

[Serializable]
public class PELLATORItemConsumable  : PELLATORItemBase {

	[Space]
	public int value;

	protected override ProductType GetItemType ()	{
		return ProductType.Consumable;
	}

	protected override bool GetBought ()	{
		return false;
	}

	protected override void SetBought (bool val){

	}

}

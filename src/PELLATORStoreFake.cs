/*
 * Store that uses no billing service: Init gives every item fixed test text and price and reports
 * initialization at once, and Buy passes the item straight to Purchase.
 */
using UnityEngine;
using System;

public class PELLATORStoreFake : PELLATORStoreBase
{
	public override void Init (PELLATORItemBase[] items)
	{
		foreach (PELLATORItemBase i in items) {
			i.Title = "test title";
			i.description = "test description";
			i.price = "$999.99";
		}
		Initialized ();
	}

	public override void Buy (PELLATORItemBase i, Action<PELLATORItemBase> c=null, Action<PELLATORItemBase> f=null)
	{
		base.Buy (i, c, f);
		Debug.Log ("[DDDSTORE]: fake buying "+i.id);
		Purchase (i);
	}
}

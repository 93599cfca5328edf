using UnityEngine;
using System;

public abstract class PELLATORStoreBase {
	public bool inited;
	public Action<bool> onInit;
	public bool isPurchasing;

	protected Action<PELLATORItemBase> success;
	protected Action<PELLATORItemBase> failure;

	public abstract void Init (PELLATORItemBase[] items);

	public virtual void Buy (PELLATORItemBase i, Action<PELLATORItemBase> c=null, Action<PELLATORItemBase> f=null)
	{
		success = c;
		failure = f;
		isPurchasing = true;
	}

	public virtual void Restore (Action<bool> restore)
	{
		Debug.Log ("[DDDSTORE]: nothing to restore");
		restore (false);
	}

	protected void Initialized ()
	{
		inited = true;
		if (onInit != null)
			onInit (true);
	}

	protected void InitializeFailed ()
	{
		inited = false;
		if (onInit != null)
			onInit (false);
	}

	protected void Purchase (PELLATORItemBase item)
	{
		isPurchasing = false;
		if (item == null)
			return;
		item.bought = true;
		Debug.Log ("[DDDSTORE]: purchased " + item.id);
		if (success != null)
			success (item);
	}

	protected void PurchaseFailed (PELLATORItemBase item)
	{
		isPurchasing = false;
		Debug.Log ("[DDDSTORE]: purchase failed " + (item != null ? item.id : ""));
		if (failure != null)
			failure (item);
	}
}

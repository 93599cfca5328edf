/*
 * Abstract store item holding the in-app ID, per-market IDs and display strings; subclasses supply
 * the product type and decide where the bought flag lives.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public abstract class PELLATORItemBase {


	[Header ("ID в аппе")]
	public string id;

	[Header ("ID на маркете")]
	public string idOSX;
	public string idIOS;
	public string idAmazon;
	public string idTVOS;
	public string idGooglePlay;
	public string idWindowsStore;

	public string Title;
	/// <summary>
	/// Description and price are not serialized, so they hold only what is set at runtime, such as
	/// through UpdateItemInformation.
	/// </summary>
	[System.NonSerialized]
	public string description;
	[System.NonSerialized]
	public string price;

	public ProductType type{
		get{ 
			return GetItemType ();
		}
	}

	public bool bought{
		get{ 
			return GetBought ();
		}
		set{
			SetBought (value);
		}
	}

	protected abstract ProductType GetItemType();

	protected abstract bool GetBought();
	protected abstract void SetBought (bool val);

}

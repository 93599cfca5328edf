/*
 * Shows an item's state in the Text component on the same object, refreshed every frame. Start
 * looks the item up by id, so id must be set before then. Update writes the gold value for
 * consumables, the bought flag for the other two types, otherwise "not bought".
 */
using UnityEngine;
using UnityEngine.UI;

public class visualizer : MonoBehaviour {

	public string id;
	private PELLATORItemBase item;

	private Text t;

	// Use this for initialization
	void Start () {
		t = GetComponent<Text> ();
		item = PELLATORStoreManager.Instance.FindItemByID (id);
	}
	
	// Update is called once per frame
	void Update () {
		string txt="not bought";
		if (item.type== UnityEngine.Purchasing.ProductType.Consumable) {
			txt = "value= " + PELLATORGold.Value;
		}
		if (item.type== UnityEngine.Purchasing.ProductType.NonConsumable) {
			PELLATORItemNonconsumable inc = (item as PELLATORItemNonconsumable);
			txt = "bought= " + inc.bought;
		}
		if (item.type== UnityEngine.Purchasing.ProductType.Subscription) {
			PELLATORItemSubscription s = (item as PELLATORItemSubscription);
			txt = "bought= " + s.bought;
		}
		t.text = txt;
	}
}

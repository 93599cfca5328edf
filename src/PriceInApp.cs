/*
 * Polls the store every half second while enabled and shows this item's price once the store is
 * initialized, hiding the text until then.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceInApp : MonoBehaviour
{
	[SerializeField] private Text price;
	[SerializeField] private string idInApp;

	private void OnEnable ()
	{
		InvokeRepeating ("SetPrice", 0.0f, 0.5f);
	}

	private void OnDisable ()
	{
		CancelInvoke ("SetPrice");
	}

	private void SetPrice ()
	{
		if (PELLATORStoreManager.Instance && PELLATORStoreManager.Instance.inited) {
			price.text = "" + PELLATORStoreManager.Instance.FindItemByID (idInApp).price;
			price.enabled = true;
		} else {
			price.enabled = false;
		}
	}
}

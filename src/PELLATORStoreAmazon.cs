/*
 * Connects the shared store base to Amazon's in-app purchasing service, where every request is
 * answered later through a registered handler. Init registers three response listeners on the
 * service singleton, then asks for purchase updates and for product data on every item's Amazon
 * SKU. Product data updates item text and prices through the store manager and marks the store
 * initialized. Purchase responses hand the item to Purchase or PurchaseFailed, and purchase
 * updates set the bought flag of nonconsumable items. Buy relies on the service field, so Init
 * must run first.
 */
using System;
using System.Collections.Generic;
using com.amazon.device.iap.cpt;
using UnityEngine;

public class PELLATORStoreAmazon : PELLATORStoreBase
{
	private IAmazonIapV2 service;

	public override void Init(PELLATORItemBase[] items){
		service = AmazonIapV2Impl.Instance;
		// Listeners are added before any request is sent, so the responses to both requests below
		// already have a handler.
		service.AddPurchaseResponseListener (new PurchaseResponseDelegate (this.EventHandler));
		service.AddGetProductDataResponseListener (new GetProductDataResponseDelegate (EventHandlerGetProductData));
		service.AddGetPurchaseUpdatesResponseListener (new GetPurchaseUpdatesResponseDelegate (EventHadlerRestorePurchases));

		// Call GetPurchaseUpdates.
		ResetInput resetInput = new ResetInput ();
		resetInput.Reset = true;
		RequestOutput requestOutput = service.GetPurchaseUpdates (resetInput);

		SkusInput skusInput = new SkusInput ();
		skusInput.Skus = new List<String> ();
		foreach (PELLATORItemBase i in items) {
			skusInput.Skus.Add (i.idAmazon);
		}

		// One request covers all SKUs; its answer arrives in EventHandlerGetProductData.
		RequestOutput requestOutputGetProductData = service.GetProductData (skusInput);
		Debug.Log ("[DDDSTORE]: product data request id=" + requestOutputGetProductData.RequestId);
	}

	public override void Buy (PELLATORItemBase i, System.Action<PELLATORItemBase> c=null, System.Action<PELLATORItemBase> f=null)
	{
		base.Buy (i, c, f);
		SkuInput skuInput = new SkuInput ();
		skuInput.Sku = i.idAmazon;
		RequestOutput requestOutput= service.Purchase (skuInput);
		Debug.Log ("[DDDSTORE]: purchasing SKU=" + i.idAmazon + " request id=" + requestOutput.RequestId);
	}

	public void EventHandler (PurchaseResponse response)
	{
		Debug.Log ("[DDDSTORE]: Purchase complete request id=" + response.RequestId + " status=" + response.Status + " sku=" + response.PurchaseReceipt.Sku);
		if (response.Status == "SUCCESSFUL") {
			Purchase(PELLATORStoreManager.Instance.FindItemByID(response.PurchaseReceipt.Sku));
			// Fulfillment is reported with the receipt id only after the item has been handed to
			// Purchase.
			NotifyFulfillmentInput input = new NotifyFulfillmentInput ();
			input.ReceiptId = response.PurchaseReceipt.ReceiptId;
			input.FulfillmentResult = "FULFILLED";

			service.NotifyFulfillment (input);
		}else{
			PurchaseFailed(PELLATORStoreManager.Instance.FindItemByID(response.PurchaseReceipt.Sku));
		}
	}

	public void EventHandlerGetProductData (GetProductDataResponse productData)
	{
		Debug.Log ("[DDDSTORE]: Recieving product data:");

		Dictionary<String, ProductData> productDataMap = productData.ProductDataMap;
		// Initialized is called only when data came back, so an empty map leaves the store
		// uninitialized.
		if (productDataMap.Count > 0) {
			foreach (KeyValuePair<String, ProductData> entry in productDataMap) {
				PELLATORItemBase i = PELLATORStoreManager.Instance.FindItemByID (entry.Value.Sku);
				// Returned SKUs that match no item are skipped.
				if (i != null) {
					Debug.Log ("[DDDSTORE]: " + entry.Key + " -- " + entry.Value.Title + " - " + entry.Value.Description + " - " + entry.Value.Price);
					PELLATORStoreManager.Instance.UpdateItemInformation (i, entry.Value.Title, entry.Value.Description, entry.Value.Price);
				}
			}
			Initialized ();
		}
	}

	private void  EventHadlerRestorePurchases(GetPurchaseUpdatesResponse purchasesUpdates){
		Debug.Log ("Status = " + purchasesUpdates.Status + " :" + purchasesUpdates.Receipts.Count);
		if (purchasesUpdates.Status == "SUCCESSFUL") {
			var purchasesList = purchasesUpdates.Receipts;
			foreach(PurchaseReceipt p in purchasesList){
				Debug.Log (p);
			}
			if (purchasesList.Count > 0) {
				foreach (PurchaseReceipt i in purchasesList) {
					// The as cast yields null for consumable and subscription items, so the
					// continue below skips them.
					PELLATORItemNonconsumable item = PELLATORStoreManager.Instance.FindItemByID (i.Sku) as PELLATORItemNonconsumable;
					Debug.Log ("restoring:" + i.Sku);
					Debug.Log ("purchase date " + i.PurchaseDate);
					Debug.Log ("cancel date" + i.CancelDate);
					if (item == null) {
						continue;
					}
					// An item counts as owned only when its purchase date is later than its cancel
					// date; equal dates clear the flag.
					if ( i.PurchaseDate>i.CancelDate) {
						item.bought = true;
					} else {
						item.bought = false;
					}
				
				}
			}
		}

	}

	/// <summary>
	/// The callback is not invoked here; owned items are refreshed by the purchase updates request
	/// that Init sends.
	/// </summary>
	public override void Restore (Action<bool> restore)
	{
	}

}

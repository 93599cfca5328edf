using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class PELLATORStoreUIAP : PELLATORStoreBase, IStoreListener
{
	private IStoreController m_StoreController;          // The Unity Purchasing system.
	private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

	private IAppleExtensions m_AppleExtensions;
	private bool m_IsGooglePlayStoreSelected;             // Used to determine if Google Play store is selected.
	// A local variable to store the Android store selection made by the user (i.e GooglePlay or UDP)
	private bool m_IsUnityChannelSelected = false;

	private bool m_FetchReceiptPayloadOnPurchase;

	private UnityEngine.Purchasing.Security.CrossPlatformValidator validator;

	public override void Init (PELLATORItemBase[] items)
	{
		var builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());

		for (int i = 0; i < items.Length; i++) {
			if (items [i].idGooglePlay != string.Empty) {
				builder.AddProduct (items [i].id, items [i].type, new IDs () {
					{ items [i].idGooglePlay, GooglePlay.Name },
				});
				builder.Configure<IGooglePlayConfiguration> ().SetPublicKey ("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

			}
		}

		Debug.Log ("[DDDSTORE]: initialization");
		StandardPurchasingModule module = StandardPurchasingModule.Instance ();
		m_IsGooglePlayStoreSelected =Application.platform == RuntimePlatform.Android  && module.appStore == AppStore.GooglePlay;
		m_IsUnityChannelSelected = Application.platform == RuntimePlatform.Android && module.appStore == AppStore.XiaomiMiPay;
		builder.Configure<IUnityChannelConfiguration> ().fetchReceiptPayloadOnPurchase = m_FetchReceiptPayloadOnPurchase;

		string appIdentifier = Application.identifier;

		validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(), UnityEngine.Purchasing.Security.AppleTangle.Data(), UnityEngine.Purchasing.Security.UnityChannelTangle.Data(), appIdentifier);

		UnityPurchasing.Initialize (this, builder);
	}

	public override void Buy (PELLATORItemBase i, Action<PELLATORItemBase> c=null, Action<PELLATORItemBase> f=null)
	{
		base.Buy (i, c, f);
		Product product = m_StoreController.products.WithID(i.id);

		// If the look up found a product for this device's store and that product is ready to be sold ... 
		if (product != null && product.availableToPurchase)
		{
			Debug.Log(string.Format("[DDDSTORE]: initiating purchase of {0}", product.definition.id));
			// Buy the product, expect a response either through ProcessPurchase or OnPurchaseFailed
			m_StoreController.InitiatePurchase (product);
		}
		else
		{
			Debug.LogError ("[DDDSTORE]: cant buy product");
			PurchaseFailed (i);
		}

	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		InitializeFailed ();
		Debug.Log ("[DDDSTORE]: Billing failed to initialize!");

		switch (error) {
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError ("[DDDSTORE]: Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log ("[DDDSTORE]: Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log ("[DDDSTORE]: No products available for purchase!");
			break;
		}
	}


	/// 
	/// Unity IAP's notification interface for Purchase Success. This is invoked when
	/// a purchase has been successfully made. Developers should implement their purchase logic
	/// and error handling within ProcessPurchase.
	/// 
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		Purchase (PELLATORStoreManager.Instance.FindItemByID (e.purchasedProduct.definition.id));
		if (m_IsGooglePlayStoreSelected ||
			m_IsUnityChannelSelected  && m_FetchReceiptPayloadOnPurchase ||
			Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer ||
			Application.platform == RuntimePlatform.tvOS) {
			try {
				var results = validator.Validate (e.purchasedProduct.receipt);
				Debug.Log ("Receipt is valid. Contents:");

				// For informational purposes, we list the receipt(s)
				foreach (UnityEngine.Purchasing.Security.IPurchaseReceipt receipt in results) {
					Debug.Log (receipt.productID);
					Debug.Log (receipt.purchaseDate);
					Debug.Log (receipt.transactionID);

					UnityEngine.Purchasing.Security.GooglePlayReceipt google = receipt as UnityEngine.Purchasing.Security.GooglePlayReceipt;
					if (null != google) {
						Debug.Log (google.purchaseState);
						Debug.Log (google.purchaseToken);
					}

					UnityEngine.Purchasing.Security.UnityChannelReceipt unity = receipt as UnityEngine.Purchasing.Security.UnityChannelReceipt;
					if (null != unity) {
						Debug.Log (unity.productID);
						Debug.Log (unity.purchaseDate);
						Debug.Log (unity.transactionID);
					}

					UnityEngine.Purchasing.Security.AppleInAppPurchaseReceipt apple = receipt as UnityEngine.Purchasing.Security.AppleInAppPurchaseReceipt;
					if (null != apple) {
						Debug.Log (apple.originalTransactionIdentifier);
						Debug.Log (apple.subscriptionExpirationDate);
						Debug.Log (apple.cancellationDate);
						Debug.Log (apple.quantity);
					}
				}
			} catch (UnityEngine.Purchasing.Security.IAPSecurityException reason) {
				Debug.Log ("Invalid receipt, not unlocking content. "  + reason);
				return PurchaseProcessingResult.Complete;
			}
		}
		isPurchasing = false;
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
	{
		isPurchasing = false;

		PurchaseFailed (PELLATORStoreManager.Instance.FindItemByID (i.definition.id));
	}
	/// 
	/// Called when Unity IAP is ready to make purchases.
	/// 
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;

		Initialized ();
		Debug.Log ("[DDDSTORE]: Available items:");
		foreach (var item in controller.products.all) {
			if (item.availableToPurchase) {
				Debug.Log (string.Join (" - ",
					new[] {
						item.metadata.localizedTitle,
						item.metadata.localizedDescription,
						item.metadata.isoCurrencyCode,
						item.metadata.localizedPrice.ToString (),
						item.metadata.localizedPriceString,
						item.definition.type.ToString ()
					}));
				PELLATORStoreManager.Instance.UpdateItemInformation(PELLATORStoreManager.Instance.FindItemByID(item.definition.id), item.metadata.localizedTitle,item.metadata.localizedDescription,item.metadata.localizedPriceString);
			}
		}
	}

	private void OnDeferred (Product item)
	{
		Debug.Log ("[DDDSTORE]: Purchase deferred: " + item.definition.id);
	}

	public override void Restore (Action<bool> restore)
	{
		m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions((bool r) =>
			{
					if (r) {
						restore.Invoke (r);
						Debug.Log ("[DDDSTORE]: restoration process succeeded");
						EventAgregator.Invoke ("UpdatePrices");
					} else {
						restore.Invoke (r);
						Debug.Log ("[DDDSTORE]: restoration failed");
					}
			});
	}
}

// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Security; no store here).
// Initialisation lists the configured products as available with a plain price per type ("$0.99"
// consumable, "$2.99" non-consumable, "$4.99" subscription), or fails with no network. It answers
// unpaid: a purchase fails through OnPurchaseFailed, a restore (answered on the next frame) finds
// nothing. Only tests set StandardPurchasingModule.AnswerPaid: then a purchase goes through
// ProcessPurchase with a receipt that CrossPlatformValidator accepts. The *Tangle classes
// (generated per project) give empty keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum AppStore { NotSpecified, GooglePlay, AmazonAppStore, CloudMoolah, SamsungApps, XiaomiMiPay, MacAppStore, AppleAppStore, WinRT, TizenStore, FacebookStore, fake }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IPurchasingModule { }
	public interface IStoreConfiguration { }
	public interface IStoreExtension { }
	public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }
	public interface IUnityChannelConfiguration : IStoreConfiguration { bool fetchReceiptPayloadOnPurchase { get; set; } }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IStoreController { ProductCollection products { get; } void InitiatePurchase(Product product); }
	public interface IStoreListener
	{
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
	}

	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class StandardPurchasingModule : IPurchasingModule
	{
		// Set only by tests: the store then answers paid.
		public static bool AnswerPaid;
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
		public AppStore appStore { get { return Application.platform == RuntimePlatform.Android ? AppStore.GooglePlay : AppStore.NotSpecified; } }
	}

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (var s in stores) ids[s] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return ids.GetEnumerator(); }
	}

	public class ConfigurationBuilder : IGooglePlayConfiguration, IUnityChannelConfiguration
	{
		internal readonly List<Product> products = new List<Product>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.RemoveAll(p => p.definition.id == id);
			products.Add(new Product(new ProductDefinition { id = id, storeSpecificId = id, type = type }));
			return this;
		}
		public T Configure<T>() where T : IStoreConfiguration { return (T)(object)this; }
		public void SetPublicKey(string key) { }
		public bool fetchReceiptPayloadOnPurchase { get; set; }
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
		public ProductType type;
	}

	public class ProductMetadata
	{
		public string localizedPriceString, localizedTitle, localizedDescription, isoCurrencyCode = "USD";
		public decimal localizedPrice;
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; internal set; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			decimal price = definition.type == ProductType.Consumable ? 0.99m : definition.type == ProductType.NonConsumable ? 2.99m : 4.99m;
			metadata = new ProductMetadata { localizedPrice = price, localizedPriceString = "$" + price.ToString(System.Globalization.CultureInfo.InvariantCulture), localizedTitle = definition.id, localizedDescription = definition.id };
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }
		public Product WithID(string id) { return Array.Find(all, p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) { listener.OnInitializeFailed(InitializationFailureReason.PurchasingUnavailable); return; }
			if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
			var store = new Store(listener, builder.products.ToArray());
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			static int transactions;
			readonly IStoreListener listener;
			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, Product[] all) { this.listener = listener; products = new ProductCollection { all = all }; }

			public void InitiatePurchase(Product product)
			{
				if (!StandardPurchasingModule.AnswerPaid || Application.internetReachability == NetworkReachability.NotReachable)
				{
					Debug.Log("[IAP] purchase of " + product.definition.id + " declined");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.transactionID = "T" + (++transactions);
				product.receipt = "{\"Store\":\"GooglePlay\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"" + product.definition.id + "\"}";
				Debug.Log("[IAP] purchase of " + product.definition.id + " paid");
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			// The answer comes on the next frame, as a store's does.
			public void RestoreTransactions(Action<bool> callback)
			{
				var go = new GameObject("IAP restore");
				Object.DontDestroyOnLoad(go);
				go.AddComponent<RestoreAnswer>().callback = callback;
			}
		}

		class RestoreAnswer : MonoBehaviour
		{
			internal Action<bool> callback;
			void Update()
			{
				Destroy(gameObject);
				Debug.Log("[IAP] restore: nothing to restore");
				callback(true);
			}
		}
	}
}

namespace UnityEngine.Purchasing.Security
{
	public enum GooglePurchaseState { Purchased, Cancelled, Refunded }

	public class IAPSecurityException : Exception
	{
		public IAPSecurityException() { }
		public IAPSecurityException(string message) : base(message) { }
	}

	public interface IPurchaseReceipt
	{
		string transactionID { get; }
		string productID { get; }
		DateTime purchaseDate { get; }
	}

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string transactionID { get; internal set; }
		public string productID { get; internal set; }
		public DateTime purchaseDate { get; internal set; }
		public string packageName { get; internal set; }
		public string purchaseToken { get; internal set; }
		public GooglePurchaseState purchaseState { get; internal set; }
	}

	public class UnityChannelReceipt : IPurchaseReceipt
	{
		public string transactionID { get; internal set; }
		public string productID { get; internal set; }
		public DateTime purchaseDate { get; internal set; }
	}

	public class AppleInAppPurchaseReceipt : IPurchaseReceipt
	{
		public string transactionID { get; internal set; }
		public string productID { get; internal set; }
		public DateTime purchaseDate { get; internal set; }
		public string originalTransactionIdentifier { get; internal set; }
		public DateTime subscriptionExpirationDate { get; internal set; }
		public DateTime cancellationDate { get; internal set; }
		public int quantity { get; internal set; }
	}

	public static class GooglePlayTangle { public static byte[] Data() { return new byte[0]; } }
	public static class AppleTangle { public static byte[] Data() { return new byte[0]; } }
	public static class UnityChannelTangle { public static byte[] Data() { return new byte[0]; } }

	public class CrossPlatformValidator
	{
		readonly string appBundleId;

		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, byte[] unityChannelPublicKey, string appBundleId)
		{
			this.appBundleId = appBundleId;
		}

		// Accepts the stand-in store's receipts only.
		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			var m = Regex.Match(unityIAPReceipt ?? "", "^\\{\"Store\":\"GooglePlay\",\"TransactionID\":\"([^\"]+)\",\"Payload\":\"([^\"]*)\"\\}$");
			if (!m.Success) throw new IAPSecurityException("Invalid receipt");
			return new IPurchaseReceipt[] { new GooglePlayReceipt { transactionID = m.Groups[1].Value, productID = m.Groups[2].Value, purchaseDate = DateTime.UtcNow, packageName = appBundleId, purchaseToken = m.Groups[1].Value, purchaseState = GooglePurchaseState.Purchased } };
		}
	}
}

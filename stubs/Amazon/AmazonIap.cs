// Stand-in for the Amazon in-app purchasing plug-in (no store here): it answers unpaid through the
// registered listeners, at once. Product data lists nothing, a purchase fails, purchase updates
// hold no receipts.
using System.Collections.Generic;

namespace com.amazon.device.iap.cpt
{
	public delegate void PurchaseResponseDelegate(PurchaseResponse response);
	public delegate void GetProductDataResponseDelegate(GetProductDataResponse response);
	public delegate void GetPurchaseUpdatesResponseDelegate(GetPurchaseUpdatesResponse response);

	public class RequestOutput { public string RequestId; }
	public class ResetInput { public bool Reset; }
	public class SkusInput { public List<string> Skus; }
	public class SkuInput { public string Sku; }
	public class NotifyFulfillmentInput { public string ReceiptId; public string FulfillmentResult; }

	public class PurchaseReceipt
	{
		public string ReceiptId;
		public string Sku;
		public long PurchaseDate;
		public long CancelDate;
		public override string ToString() { return "PurchaseReceipt " + Sku + " " + ReceiptId; }
	}
	public class ProductData { public string Sku; public string Title; public string Description; public string Price; }
	public class PurchaseResponse { public string RequestId; public string Status; public PurchaseReceipt PurchaseReceipt; }
	public class GetProductDataResponse { public string RequestId; public string Status; public Dictionary<string, ProductData> ProductDataMap; }
	public class GetPurchaseUpdatesResponse { public string RequestId; public string Status; public List<PurchaseReceipt> Receipts; }

	public interface IAmazonIapV2
	{
		RequestOutput GetPurchaseUpdates(ResetInput input);
		RequestOutput GetProductData(SkusInput input);
		RequestOutput Purchase(SkuInput input);
		void NotifyFulfillment(NotifyFulfillmentInput input);
		void AddPurchaseResponseListener(PurchaseResponseDelegate listener);
		void AddGetProductDataResponseListener(GetProductDataResponseDelegate listener);
		void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate listener);
	}

	public class AmazonIapV2Impl : IAmazonIapV2
	{
		public static IAmazonIapV2 Instance { get; } = new AmazonIapV2Impl();

		PurchaseResponseDelegate purchase;
		GetProductDataResponseDelegate productData;
		GetPurchaseUpdatesResponseDelegate purchaseUpdates;
		int nextRequest;

		AmazonIapV2Impl() { }

		RequestOutput NewRequest() { return new RequestOutput { RequestId = "request-" + ++nextRequest }; }

		public void AddPurchaseResponseListener(PurchaseResponseDelegate listener) { purchase += listener; }
		public void AddGetProductDataResponseListener(GetProductDataResponseDelegate listener) { productData += listener; }
		public void AddGetPurchaseUpdatesResponseListener(GetPurchaseUpdatesResponseDelegate listener) { purchaseUpdates += listener; }

		public RequestOutput GetPurchaseUpdates(ResetInput input)
		{
			var output = NewRequest();
			purchaseUpdates?.Invoke(new GetPurchaseUpdatesResponse { RequestId = output.RequestId, Status = "SUCCESSFUL", Receipts = new List<PurchaseReceipt>() });
			return output;
		}

		public RequestOutput GetProductData(SkusInput input)
		{
			var output = NewRequest();
			productData?.Invoke(new GetProductDataResponse { RequestId = output.RequestId, Status = "SUCCESSFUL", ProductDataMap = new Dictionary<string, ProductData>() });
			return output;
		}

		public RequestOutput Purchase(SkuInput input)
		{
			var output = NewRequest();
			purchase?.Invoke(new PurchaseResponse { RequestId = output.RequestId, Status = "FAILED", PurchaseReceipt = new PurchaseReceipt { Sku = input.Sku } });
			return output;
		}

		public void NotifyFulfillment(NotifyFulfillmentInput input) { }
	}
}

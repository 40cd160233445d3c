// Stand-in for the Prime31 Android billing plugin (IAP, GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo, Prime31.Utils,
// Prime31.MonoBehaviourGUI). It answers unpaid: billing is supported and product data comes back, but every purchase fails through
// purchaseFailedEvent and a false completion, unless a test itself sets BillingStandIn.Paid. Events fire synchronously.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class BillingStandIn
{
	// Set by tests only: while true, purchases succeed. Nothing else turns it on.
	public static bool Paid;
	// What a paid purchase left owned (not consumed); inventory queries report these. Reset clears them.
	internal static readonly List<string> Owned = new List<string>();
	internal const string FailureMessage = "User canceled. (response: 1:User Canceled)";
	/// <summary>
	/// Every product gets this one fixed price from requestProductData, whatever prices are set for
	/// it in the store.
	/// </summary>
	internal const string Price = "$0.99";

	public static void Reset()
	{
		Paid = false;
		Owned.Clear();
		GoogleIABManager.Clear();
	}
}

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }

	public string productId;
	public GooglePurchaseState purchaseState;

	public override string ToString() { return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState; }
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;

	public override string ToString() { return "<GoogleSkuInfo> productId: " + productId + ", price: " + price; }
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	// billing is always supported and inventory queries always answer, so these two never fire
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }
	internal static void InventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }
	internal static void PurchaseSucceeded(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
	internal static void PurchaseFailed(string error) { purchaseFailedEvent?.Invoke(error); }
	// A new process starts with no subscribers.
	internal static void Clear()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null; queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	/// <summary>
	/// The key is ignored, and billingSupportedEvent fires before init returns. Prime31's init
	/// connects to Google Play and fires billingSupportedEvent or billingNotSupportedEvent later,
	/// once the connection answers.
	/// </summary>
	public static void init(string publicKey)
	{
		GoogleIABManager.BillingSupported();
	}

	internal static List<GoogleSkuInfo> Skus(string[] skus)
	{
		List<GoogleSkuInfo> list = new List<GoogleSkuInfo>();
		if (skus != null)
			foreach (string id in skus)
				if (!string.IsNullOrEmpty(id)) list.Add(new GoogleSkuInfo { productId = id, price = BillingStandIn.Price });
		return list;
	}

	internal static List<GooglePurchase> OwnedPurchases(string[] skus)
	{
		List<GooglePurchase> list = new List<GooglePurchase>();
		if (skus != null)
			foreach (string id in BillingStandIn.Owned)
				if (Array.IndexOf(skus, id) >= 0) list.Add(new GooglePurchase { productId = id, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		return list;
	}

	// Returns the purchase when paid, or null after purchaseFailedEvent has fired.
	internal static GooglePurchase Buy(string sku, bool keep)
	{
		if (!BillingStandIn.Paid || string.IsNullOrEmpty(sku))
		{
			GoogleIABManager.PurchaseFailed(BillingStandIn.FailureMessage);
			return null;
		}
		GooglePurchase purchase = new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased };
		if (keep && !BillingStandIn.Owned.Contains(sku)) BillingStandIn.Owned.Add(sku);
		GoogleIABManager.PurchaseSucceeded(purchase);
		return purchase;
	}

	public static void purchaseProduct(string sku) { Buy(sku, true); }

	/// <summary>
	/// Only drops the SKU from Owned, with no event, and nothing happens if it was not owned.
	/// Prime31 reports a consume through consumePurchaseSucceededEvent or
	/// consumePurchaseFailedEvent, which this stub does not have.
	/// </summary>
	public static void consumeProduct(string sku) { BillingStandIn.Owned.Remove(sku); }
}

public class IAPProduct
{
	public string productId;
	public string price;

	public override string ToString() { return "<IAPProduct> productId: " + productId + ", price: " + price; }
}

public static class IAP
{
	public static void init(string androidPublicKey) { GoogleIAB.init(androidPublicKey); }

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		List<GoogleSkuInfo> skus = GoogleIAB.Skus(androidSkus);
		GoogleIABManager.InventorySucceeded(GoogleIAB.OwnedPurchases(androidSkus), skus);
		List<IAPProduct> products = new List<IAPProduct>();
		foreach (GoogleSkuInfo sku in skus) products.Add(new IAPProduct { productId = sku.productId, price = sku.price });
		completionHandler?.Invoke(products);
	}

	public static void purchaseConsumableProduct(string productId, Action<bool> completionHandler)
	{
		completionHandler?.Invoke(GoogleIAB.Buy(productId, false) != null);
	}

	public static void purchaseNonconsumableProduct(string productId, Action<bool> completionHandler)
	{
		completionHandler?.Invoke(GoogleIAB.Buy(productId, true) != null);
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is IEnumerable list && !(obj is string))
			{
				StringBuilder text = new StringBuilder("[");
				bool first = true;
				foreach (object item in list)
				{
					text.Append(first ? " " : ", ").Append(item == null ? "null" : item.ToString());
					first = false;
				}
				Debug.Log(text.Append(first ? "]" : " ]").ToString());
			}
			else
				Debug.Log(obj == null ? "null" : obj.ToString());
		}
	}

	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}

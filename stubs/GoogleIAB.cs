// Stand-in for Prime31's Google Play billing (a billing service, not rebuilt). It answers unpaid:
// nothing is owned, nothing can be bought, and consuming fails. Only a test's own call raises a
// purchase, through the event fields.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public class GoogleIAB
{
	public static void init(string publicKey)
	{
		Debug.Log ("Billing started (unpaid stand-in)");
	}

	/// <summary>Succeeds with no purchases and no prices.</summary>
	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.queryInventorySucceededEvent?.Invoke (new List<GooglePurchase> (), new List<GoogleSkuInfo> ());
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.consumePurchaseFailedEvent?.Invoke ("not owned: " + sku);
	}
}

// Stand-in for OpenIAB's OpenIABEventManager: the static billing events that OnePF.OpenIAB raises.
using System;
using OnePF;

/// <summary>
/// Only four of these eight events have a raiser in this stub, so the other four never fire, unlike
/// OpenIAB, which raises each one.
/// </summary>
public static class OpenIABEventManager {
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
	public static event Action<Inventory> queryInventorySucceededEvent;
	public static event Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;

	internal static void BillingSupported() {
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void QueryInventoryFailed(string error) {
		if (queryInventoryFailedEvent != null) queryInventoryFailedEvent(error);
	}

	internal static void PurchaseSucceeded(Purchase purchase) {
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void PurchaseFailed(int errorCode, string errorMessage) {
		if (purchaseFailedEvent != null) purchaseFailedEvent(errorCode, errorMessage);
	}
}

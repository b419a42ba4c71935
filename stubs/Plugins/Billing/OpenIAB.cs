// Stand-in for the OpenIAB (OnePF) billing plug-in: billing is supported, every purchase fails as unpaid unless a test marks it paid, inventory queries fail.
using System.Collections.Generic;
using UnityEngine;

namespace OnePF {
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options {
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase {
		public string Sku { get; internal set; }

		public override string ToString() {
			return "Purchase(" + Sku + ")";
		}
	}

	public class SkuDetails {
		public string Price { get; internal set; }
	}

	public class Inventory {
		internal readonly Dictionary<string, SkuDetails> details = new Dictionary<string, SkuDetails>();

		public SkuDetails GetSkuDetails(string sku) {
			SkuDetails d;
			return details.TryGetValue(sku, out d) ? d : null;
		}
	}

	public static class OpenIAB_Android {
		public const string STORE_GOOGLE = "com.google.play", STORE_YANDEX = "com.yandex.store", STORE_SLIDEME = "SlideME";
	}

	public static class OpenIAB {
		static readonly HashSet<string> paidForTest = new HashSet<string>();
		static bool initialized;

		/// <summary>
		/// Empty here; the real OpenIAB records this per-store SKU mapping.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void init(Options options) {
			initialized = true;
			OpenIABEventManager.BillingSupported();
		}

		public static void purchaseProduct(string sku, string developerPayload) {
			if (!initialized) return;
			Debug.Log("[OpenIAB] purchase " + sku);
			if (paidForTest.Remove(sku)) OpenIABEventManager.PurchaseSucceeded(new Purchase { Sku = sku });
			else OpenIABEventManager.PurchaseFailed(1, "Purchase of " + sku + " not paid");
		}

		/// <summary>
		/// Always reports failure and ignores skus; the real plug-in asks the store and returns an
		/// Inventory with their details.
		/// </summary>
		public static void queryInventory(string[] skus) {
			OpenIABEventManager.QueryInventoryFailed("no store answered the inventory query");
		}

		public static void MarkPaidForTest(string sku) {
			paidForTest.Add(sku);
		}
	}
}

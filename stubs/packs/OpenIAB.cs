// Stand-in for the OpenIAB billing plug-in (namespace OnePF): not a store, and it answers unpaid. A purchase
// fails unless a test's own call (MarkPaid, internal to the tests) has marked that SKU paid; a paid purchase is
// owned until it is consumed. Called members only.
using System;
using System.Collections.Generic;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo ("tests")]

namespace OnePF
{
	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode { VERIFY_EVERYTHING }
	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Inventory { }

	public class Purchase
	{
		public string Sku;
		public override string ToString () => "Purchase " + Sku;
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
	}

	public static class OpenIAB
	{
		static readonly Dictionary<string, string> storeSkus = new Dictionary<string, string> ();
		static readonly HashSet<string> paid = new HashSet<string> (), owned = new HashSet<string> ();

		internal static void MarkPaid (string sku) => paid.Add (sku);

		public static void mapSku (string sku, string storeName, string storeSku) => storeSkus[sku] = storeSku;
		/// <summary>
		/// The options are ignored and billing is reported supported at once, without any store
		/// search.
		/// </summary>
		public static void init (Options options) => OpenIABEventManager.billingSupportedEvent?.Invoke ();

		public static void purchaseProduct (string sku, string developerPayload)
		{
			if (!storeSkus.ContainsKey (sku)) OpenIABEventManager.purchaseFailedEvent?.Invoke (-1, "unknown SKU " + sku);
			else if (owned.Contains (sku)) OpenIABEventManager.purchaseFailedEvent?.Invoke (7, "already owned: " + sku);
			else if (!paid.Contains (sku)) OpenIABEventManager.purchaseFailedEvent?.Invoke (6, "not paid: " + sku);
			else {
				owned.Add (sku);
				OpenIABEventManager.purchaseSucceededEvent?.Invoke (new Purchase { Sku = sku });
			}
		}

		public static void consumeProduct (Purchase purchase)
		{
			// Reports success even for a purchase that was never made or is not owned.
			owned.Remove (purchase.Sku);
			OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke (purchase);
		}
	}
}

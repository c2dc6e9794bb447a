/*
 * Sells coin packs and an ad-removal item through OpenIAB's Google Play store. Start maps each SKU
 * and initializes billing; the purchase methods only start a purchase, and results arrive later
 * through OpenIABEventManager events, which are handled only while the component is enabled. A
 * successful coin purchase is consumed and credited to the game's store inventory, ad removal is
 * recorded in PlayerPrefs, and other handlers log and keep the latest status text or inventory.
 */
using System.Collections.Generic;
using OnePF;
using UnityEngine;

public class OpenIABTest : MonoBehaviour
{
	private const string SKU = "sku";
	private const string SKU_COINS_2500 = "sku_coins_2500";
	private const string SKU_COINS_5000 = "sku_coins_5000";
	private const string SKU_COINS_10000 = "sku_coins_10000";
	private const string SKU_COINS_15000 = "sku_coins_15000";
	private const string SKU_COINS_20000 = "sku_coins_20000";

	private const string SKU_REMOVE_ADS = "sku_remove_ads";

	private bool _isInitialized = false;
	private string _label = string.Empty;
	private Inventory _inventory = null;

	public UILabel pointsLabel;

	/// <summary>
	/// Handlers attached here are detached in OnDisable with the same set, so a disabled or
	/// destroyed component receives no billing callbacks.
	/// </summary>
	void OnEnable()
	{
		// Listen to all events for illustration purposes
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
	}

	void OnDisable()
	{
		// Remove all event handlers
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void Start()
	{
		// Each SKU maps to an identical Google Play product id, so purchases request these exact
		// strings from the store.
		OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, SKU);
		OpenIAB.mapSku(SKU_COINS_2500, OpenIAB_Android.STORE_GOOGLE, SKU_COINS_2500);
		OpenIAB.mapSku(SKU_COINS_5000, OpenIAB_Android.STORE_GOOGLE, SKU_COINS_5000);
		OpenIAB.mapSku(SKU_COINS_10000, OpenIAB_Android.STORE_GOOGLE, SKU_COINS_10000);
		OpenIAB.mapSku(SKU_COINS_15000, OpenIAB_Android.STORE_GOOGLE, SKU_COINS_15000);
		OpenIAB.mapSku(SKU_COINS_20000, OpenIAB_Android.STORE_GOOGLE, SKU_COINS_20000);
		OpenIAB.mapSku(SKU_REMOVE_ADS, OpenIAB_Android.STORE_GOOGLE, SKU_REMOVE_ADS);

		var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		var options = new Options();
		// Timeouts are in milliseconds: 20000 gives inventory checks 20 seconds and store
		// discovery 10 seconds.
		options.checkInventoryTimeoutMs = 20000;
		options.discoveryTimeoutMs = 10000;
		options.checkInventory = false;
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		options.prefferedStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };
		// Supplies the public key for the Google store, which is both the preferred and the only
		// available store.
		options.storeKeys = new Dictionary<string, string> {
			{ OpenIAB_Android.STORE_GOOGLE, key },
		};
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;

		// Runs after every SKU is mapped; the outcome arrives as billingSupportedEvent or
		// billingNotSupportedEvent.
		OpenIAB.init(options);
	}


	/// <summary>
	/// Each purchase method only starts the flow with an empty payload string; coins are credited
	/// later in purchaseSucceededEvent.
	/// </summary>
	public void purchase2500CoinsMethod(){

		OpenIAB.purchaseProduct(SKU_COINS_2500, string.Empty);

		
	}
	public void purchase5000CoinsMethod(){

		OpenIAB.purchaseProduct(SKU_COINS_5000, string.Empty);
	}
	public void purchase10000CoinsMethod(){
		
		OpenIAB.purchaseProduct(SKU_COINS_10000, string.Empty);
	}
	public void purchase15000CoinsMethod(){
		
		OpenIAB.purchaseProduct(SKU_COINS_15000, string.Empty);
	}
	public void purchase20000CoinsMethod(){
		
		OpenIAB.purchaseProduct(SKU_COINS_20000, string.Empty);
	}
	public void removeAdsMethod(){
		
		OpenIAB.purchaseProduct(SKU_REMOVE_ADS, string.Empty);
	}




	// Event handling
	void billingSupportedEvent()
	{
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
	}

	void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	void queryInventorySucceededEvent(Inventory inventory)
	{
		Debug.Log("queryInventorySucceededEvent: " + inventory);
		// A null inventory leaves the previous label and inventory unchanged.
		if (inventory != null)
		{
			this._label = inventory.ToString();
			this._inventory = inventory;
		}

	}

	void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		_label = error;
	}

	void purchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);

		// In the editor the purchase is logged, but nothing is consumed or credited.
		if (Application.isEditor) {
						return;
				}
		
	     
		// Any other SKU, including the plain sku entry, falls through the switch and grants
		// nothing.
		switch (purchase.Sku) {
			case SKU_COINS_2500:
				// Consuming releases the coin pack so it can be bought again; the gold is credited
				// right away rather than on consumePurchaseSucceededEvent, so buying 5000 passes
				// 5000 to Set_Total_Gold even if consumption later fails.
				OpenIAB.consumeProduct(purchase);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(2500);
				break;
			case SKU_COINS_5000:
				OpenIAB.consumeProduct(purchase);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(5000);
				break;
			case SKU_COINS_10000:
				OpenIAB.consumeProduct(purchase);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(10000);
				break;
			case SKU_COINS_15000:
				OpenIAB.consumeProduct(purchase);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(15000);
				break;
			case SKU_COINS_20000:
				OpenIAB.consumeProduct(purchase);
				Singleton<Game_Controller>.Instance.ref_Store_Inventory.Set_Total_Gold(20000);
				break;
		    // Ad removal is not consumed, so it stays owned, and a removeAds value of 1 is stored
		    // in PlayerPrefs.
		    case SKU_REMOVE_ADS:

			PlayerPrefs.SetInt("removeAds", 1);
				break;
	    }

	}

	void purchaseFailedEvent(int errorCode, string errorMessage)
	{
		Debug.Log("purchaseFailedEvent: " + errorMessage);
		_label = "Purchase Failed: " + errorMessage;
	}

	void consumePurchaseSucceededEvent(Purchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		// _label ends up holding whichever status event fired last.
		_label = "CONSUMED: " + purchase.ToString();
	}

	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
		_label = "Consume Failed: " + error;
	}
}

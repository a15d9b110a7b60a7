/*
 * Handles Google Play in-app billing for one scene. Start saves a string array, initializes the
 * billing plugin with a public key and subscribes to its eight events. Five seconds later it
 * queries the inventory for every SKU in allSkus. A successful query caches the SKU list, saves
 * each price in PlayerPrefs under its product id, and consumes each owned purchase. Both a
 * finished purchase and a finished consume map the product id to a reward by its position in
 * allSkus, writing ads, coin, level or vehicle state to PlayerPrefs. OnDestroy removes every
 * handler that Start added.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Must sit on a GameObject in the scene, because only Start and OnDestroy connect it to the
/// billing events.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
	// ATTENTION! This script only works on Android devices.

  public static string pricesArrayKey = "pricesArrayKey";

	// Set these to the skus you added to Google Play via the Android developer site //
	public static string[] allSkus = new string[]
	{ "com.freegames.offroad18wheelertruckdriving.noads",
		"com.freegames.offroad18wheelertruckdriving.25kcash",  "com.freegames.offroad18wheelertruckdriving.50kcash", "com.freegames.offroad18wheelertruckdriving.100kcash", "com.freegames.offroad18wheelertruckdriving.150kcash","com.freegames.offroad18wheelertruckdriving.300kcash"
	,"com.freegames.offroad18wheelertruckdriving.unlockalllevels","com.freegames.offroad18wheelertruckdriving.unlockalltrucks"
	};
	
	// prices refrence
	public static List<string> prices = new List<string>();
  
	/// <summary>
	/// Stays null until the first successful inventory query, and is replaced by each later one.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;

	void Start()
	{
   
		// Stored under pricesArrayKey on every Start, so whatever was saved under that key before
		// is overwritten.
		string[] gg = new string[]{ "1","2","3"};
    PlayerPrefsX.SetStringArray(pricesArrayKey, gg);

    string base64EncodedPublicKey = "your public key from the Android developer portal here";
    
		// This assignment replaces the previous one, so only this value reaches init.
		base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    
    // Init has to run before the events are used, and before the delayed inventory query.
    GoogleIAB.init( base64EncodedPublicKey );

		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

    
		// Invoke finds the method by its name string, so renaming initQueryInventory would
		// silently stop the query. The five-second delay gives the billing setup time to run
		// first.
		Invoke("initQueryInventory",5f);
	}

	void OnDestroy()
	{
		// Stop listening, so the next visit's manager is the only one that handles the events
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

  void initQueryInventory()
  {
    // Results arrive later through queryInventorySucceededEvent or queryInventoryFailedEvent, not
    // as a return value.
    GoogleIAB.queryInventory( allSkus );
  }

	void billingSupportedEvent()
	{
		Debug.Log( "Korvan billingSupportedEvent" );
	}

	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Korvan billingNotSupportedEvent: " + error );
	}

	// completes a purchase
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Korvan purchased Item=" + purchase.productId);

		// Rewards depend on index: allSkus[0] is no-ads, [1] to [5] are coin packs and [6] and [7]
		// are unlock-all. Reordering allSkus changes which reward each product grants.
		if (purchase.productId == allSkus[0])
		{
			// Remove Ads
			PlayerPrefs.SetString( gameConfigs.NoAdsDone, "true" );
		}
    else if(purchase.productId == allSkus[1])
    {
      //25K cash
      PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 25000);
    }
    else if(purchase.productId == allSkus[2])
    {
      //50K cash
      PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 50000);
    }
    else if(purchase.productId == allSkus[3])
    {
      //100K cash
      PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 100000);
    }
    else if(purchase.productId == allSkus[4])
    {
      //150K cash
      PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 150000);
    }
    else if(purchase.productId == allSkus[5])
    {
      //300K cash
      PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 300000);
    }
    else if (purchase.productId == allSkus[6])
    {
      // Writes 10 as the unlocked level count. The level screen is refreshed only when its
      // instance exists.
      PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
      if (LevelSelectionHandler.mee)
      {
        LevelSelectionHandler.mee.LevelLockCheck();
        LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive(false);
      }         
    }
	else if (purchase.productId == allSkus[7])
	{
		// Stores five '1' digits as the vehicle-ownership string, then asks the car screen to
		// re-read it and hide its unlock button.
		PlayerPrefs.SetString(GameEnums.vehicleBought, "11111" );
		CarSelectionHandler._instance.CheckCarPurchase();	
		CarSelectionHandler._instance.unlockAllCarsBtn.SetActive(false);

	}   
    else
    {
      //consume products not handled above
      GoogleIAB.consumeProduct(purchase.productId);
    }   
	}

	/// <summary>
	/// Re-querying the inventory sends any item Google Play still counts as owned through
	/// queryInventorySucceededEvent, which consumes it.
	/// </summary>
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
    //item might be stuck??
    GoogleIAB.queryInventory( allSkus );
	}

	void queryInventoryFailedEvent( string error )
	{
	}

	// prices & item events
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
    
    // Keeps the plugin's list itself, so storeProducts always reflects the latest successful
    // query.
    storeProducts = skus;

    // consume owned items
    foreach(GooglePurchase ppp in purchases)
    {
      Debug.Log("Korvan found owned Item Warning..###"+ppp.productId);
      // Each consume that succeeds arrives in consumePurchaseSucceededEvent, which grants the
      // reward for that product id.
      GoogleIAB.consumeProduct(ppp.productId);
    }

    // prices shared
    foreach(GoogleSkuInfo ss in skus)
    {
      // The key is the full product id string. To read a price, other code uses the same SKU, for
      // example allSkus[1] for the 25K pack.
      PlayerPrefs.SetString(ss.productId, ss.price);
      Debug.Log("-- Found items prices "+PlayerPrefs.GetString(ss.productId) + " "+ss.productId);
    }
	}

	//---purchase items events--
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "Korvan purchased Item=" + purchase.productId);

		
		// Uses the same index-to-reward mapping as purchaseSucceededEvent, so the two chains must
		// be changed together when SKUs are added or moved.
		if (purchase.productId == allSkus[0])
		{
			// Remove Ads
			PlayerPrefs.SetString( gameConfigs.NoAdsDone, "true" );
		}
		else if(purchase.productId == allSkus[1])
		{
			//25K cash
			PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 25000);
		}
		else if(purchase.productId == allSkus[2])
		{
			//50K cash
			PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 50000);
		}
		else if(purchase.productId == allSkus[3])
		{
			//100K cash
			PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 100000);
		}
		else if(purchase.productId == allSkus[4])
		{
			//150K cash
			PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 150000);
		}
		else if(purchase.productId == allSkus[5])
		{
			//300K cash
			PlayerPrefs.SetInt(GameEnums.TotalCoins, PlayerPrefs.GetInt(GameEnums.TotalCoins) + 300000);
		}
		else if (purchase.productId == allSkus[6])
		{
			// Same level unlock as in purchaseSucceededEvent: count set to 10, screen refreshed
			// only if present.
			PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
			if (LevelSelectionHandler.mee)
			{
				LevelSelectionHandler.mee.LevelLockCheck();
				LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive(false);
			}
				
		}
		else if (purchase.productId == allSkus[7])
		{
			// Same five-digit vehicle string as in purchaseSucceededEvent, followed by a refresh
			// of the car screen.
			PlayerPrefs.SetString(GameEnums.vehicleBought, "11111" );
			CarSelectionHandler._instance.CheckCarPurchase();	
			CarSelectionHandler._instance.unlockAllCarsBtn.SetActive(false);
		}   
		else
		{
			//consume products not handled above
			GoogleIAB.consumeProduct(purchase.productId);
		}   
    
	}

	void consumePurchaseFailedEvent(string error)
	{
		// Only logs, so a failed consume is not retried here.
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
}

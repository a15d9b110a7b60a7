/*
 * Checks in-app purchases and push messages by raising the Google billing and OneSignal events by
 * hand. It covers what each SKU grants, inventory consumption and price storage, and the tester
 * tag and gift handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PurchaseAndPushTests : GameTest
{
	/// <summary>
	/// The tests rely on this order: 0 removes ads, 1 to 5 are the coin packs, 6 unlocks all levels
	/// and 7 all trucks.
	/// </summary>
	static string[] Skus => InAppPurchaseManager.allSkus;
	static int Coins => PlayerPrefs.GetInt(GameEnums.TotalCoins);

	[Fact]
	public void StartListensKeepsThePricesKeyAndQueriesUnpaidInventoryAfterFiveSeconds()
	{
		FromMenu("LevelsSelection");
		Assert.Equal("1\n2\n3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));
		Assert.NotNull(GoogleIABManager.purchaseSucceededEvent);
		// Inventory is queried five seconds after start: at 4.5 s storeProducts is still null, and
		// at 5 s it is an empty list with nothing granted.
		Host.Run(4.5f);
		Assert.Null(InAppPurchaseManager.storeProducts);
		Host.Run(0.5f);
		Assert.Empty(InAppPurchaseManager.storeProducts);
		Assert.Equal(0, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.False(PlayerPrefs.HasKey(gameConfigs.NoAdsDone));
	}

	[Fact]
	public void EachPurchaseAndConsumeResultGrantsItsSkuOnceAfterTwoVisits()
	{
		FromMenu("LevelsSelection");
		// Two visits must not double the grants: each result below adds its amount once.
		FromMenu("LevelsSelection");
		int[] cash = { 25000, 50000, 100000, 150000, 300000 };
		foreach (var result in new[] { GoogleIABManager.purchaseSucceededEvent, GoogleIABManager.consumePurchaseSucceededEvent }) {
			// Prefs are reset at the top of each pass so that the purchase and the consume events
			// are checked from the same start.
			PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
			PlayerPrefs.SetString(GameEnums.vehicleBought, "10000");
			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "false");
			result(new GooglePurchase { productId = Skus[0] });
			Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
			for (int i = 1; i <= 5; i++) {
				int before = Coins;
				result(new GooglePurchase { productId = Skus[i] });
				Assert.Equal(before + cash[i - 1], Coins);
			}
			result(new GooglePurchase { productId = Skus[6] });
			Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
			Assert.True(LevelSelectionHandler.mee.Levels[9].GetComponent<Button>().interactable);
			Assert.False(LevelSelectionHandler.mee.UnlockAllLevelsBtn.activeSelf);
			result(new GooglePurchase { productId = Skus[7] });
			Assert.Equal("11111", PlayerPrefs.GetString(GameEnums.vehicleBought));
			Assert.False(CarSelectionHandler._instance.LockIcons[1].activeSelf);
			Assert.False(CarSelectionHandler._instance.unlockAllCarsBtn.activeSelf);
			// For an unknown SKU nothing is granted, and the log shows a failed consume.
			result(new GooglePurchase { productId = "other" });
			Assert.Contains("consumePurchaseFailedEvent: not owned: other", log.ToString());
			// The offers are shown again so the second pass can see them hidden once more.
			CarSelectionHandler._instance.unlockAllCarsBtn.SetActive(true);
			LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive(true);
		}
	}

	[Fact]
	public void InventoryConsumesOwnedItemsAndStoresPricesAndAFailedPurchaseQueriesAgain()
	{
		FromMenu("LevelsSelection");
		var prices = new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = Skus[1], price = "$0.99" } };
		// An owned item in the inventory is sent to consume, each listed price is saved under its
		// SKU as key, and the product list is kept as given.
		GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase> { new GooglePurchase { productId = Skus[2] } }, prices);
		Assert.Contains("not owned: " + Skus[2], log.ToString());
		Assert.Equal("$0.99", PlayerPrefs.GetString(Skus[1]));
		Assert.Same(prices, InAppPurchaseManager.storeProducts);
		// A failed purchase queries the inventory again, which replaces storeProducts with an
		// empty list.
		GoogleIABManager.purchaseFailedEvent("cancelled", 1);
		Assert.Empty(InAppPurchaseManager.storeProducts);
	}

	[Fact]
	public void PushTagsTestersAndAnOpenedPushGrantsCoinsOrATruck()
	{
		Load("MenuScene");
		// The tester flag becomes the OneSignal tag testertimuz, "1" or "0".
		GameConfigs2015.TesterEventIm(true);
		Assert.Equal("1", OneSignal.tags["testertimuz"]);
		GameConfigs2015.TesterEventIm(false);
		Assert.Equal("0", OneSignal.tags["testertimuz"]);

		PlayerPrefs.SetInt(GameEnums.TotalCoins, 100);
		// Coins arrive as a string and are added: 100 + 250 = 350. Train 3 marks the fourth truck,
		// turning 10000 into 10010.
		OneSignal.handler("gift", new Dictionary<string, object> { ["coins"] = "250" }, false);
		Assert.Equal(350, Coins);
		Assert.Contains("250 Coins added successfully", log.ToString());
		OneSignal.handler("truck", new Dictionary<string, object> { ["train"] = 3 }, false);
		Assert.Equal("10010", PlayerPrefs.GetString(GameEnums.vehicleBought));
		// With the last argument true the push grants nothing: coins and trucks stay the same.
		OneSignal.handler("gift", new Dictionary<string, object> { ["coins"] = "250", ["train"] = 1 }, true);
		Assert.Equal(350, Coins);
		Assert.Equal("10010", PlayerPrefs.GetString(GameEnums.vehicleBought));
	}
}

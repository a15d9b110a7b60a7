/*
 * Checks the level-selection scene, the truck page inside it and the store opened from either
 * page. Each test seeds the prefs that matter before the scene loads: LevelsUnlocked, TotalCoins
 * and the vehicleBought string, where each character marks one truck as bought. It then presses
 * buttons through the handlers and reads the prefs and UI back. One Host.Step follows each store
 * click before StoreHandler.mee is read.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	[Fact]
	public void ButtonsOpenUpToUnlockedLevelsAndTheOfferHidesAtTen()
	{
		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 4);
		FromMenu("LevelsSelection");
		var page = LevelSelectionHandler.mee;
		// Levels and DummyLevelICons are indexed from 0 for level 1. With 4 unlocked, indexes 0 to
		// 3 are playable and 4 to 9 show the dummy icon.
		for (int i = 0; i < 10; i++) {
			Assert.Equal(i < 4, page.Levels[i].GetComponent<Button>().interactable);
			Assert.Equal(i >= 4, page.DummyLevelICons[i].activeSelf);
		}
		Assert.True(page.UnlockAllLevelsBtn.activeSelf);
		// -950 is the scroll position expected with 4 unlocked. The reload below, with all 10
		// unlocked, expects 0 and hides the unlock offer.
		Assert.Equal(-950, page.levelsContent.transform.localPosition.x);

		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
		Load("LevelsSelection");
		Assert.False(LevelSelectionHandler.mee.UnlockAllLevelsBtn.activeSelf);
		Assert.Equal(0, LevelSelectionHandler.mee.levelsContent.transform.localPosition.x);
	}

	[Fact]
	public void LevelIconStoreAndBack()
	{
		FromMenu("LevelsSelection");
		var page = LevelSelectionHandler.mee;
		page.OnButtonClick("StoreBtn");
		Host.Step();
		// storeVal records which page opened the store: 1 from the level page, 2 from the truck
		// page in the truck test. Back on the store returns to that page.
		Assert.Equal(1, page.storeVal);
		Assert.True(page.StorePage.activeSelf);
		StoreHandler.mee.OnButtonClick("BackBtn");
		Assert.False(page.StorePage.activeSelf);
		Assert.True(page.LevelSelectionPage.activeSelf);

		// Picking a level stores it in LevelToLoad and moves on to the truck page rather than
		// loading the play area.
		page.LevelIconClicked(3);
		Assert.Equal(3, LevelSelectionHandler.LevelToLoad);
		Assert.True(cameraControl.SliderPulled);
		Assert.False(page.LevelSelectionPage.activeSelf);
		Assert.True(page.CarSelectionPage.activeSelf);

		// Back on the level page loads the menu one frame step later.
		page.OnButtonClick("BackBtn");
		Host.Step();
		Assert.Equal("MenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void VideoForCashAddsFiveHundredOnceAdsAreReady()
	{
		PlayerPrefs.SetInt(GameEnums.TotalCoins, 100);
		PlayerPrefs.SetString(GameEnums.vehicleBought, "10000");
		// Loaded directly, not through the menu, so the ad service is not initialized and the
		// first VideoForCash only logs.
		Load("LevelsSelection");
		LevelSelectionHandler.mee.VideoForCash();
		Assert.Contains("Video is getting ready", log.ToString());
		Assert.Equal(100, PlayerPrefs.GetInt(GameEnums.TotalCoins));

		Advertisement.Initialize("game", false);
		// After Initialize the video plays through at once: 100 + 500 = 600, shown on both the
		// level page and the truck page.
		LevelSelectionHandler.mee.VideoForCash();
		Assert.Equal(600, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal("600", Text(LevelSelectionHandler.mee.TotalCoinsText));
		Assert.Equal("600", Text(CarSelectionHandler._instance.coinsText));
	}

	[Fact]
	public void TruckPageShowsLocksPicksABoughtTruckOpensTheStoreAndPlaysIt()
	{
		PlayerPrefs.SetInt(GameEnums.TotalCoins, 70);
		// "10100" marks trucks 0 and 2 as bought, so only indexes 1, 3 and 4 show a lock.
		PlayerPrefs.SetString(GameEnums.vehicleBought, "10100");
		FromMenu("LevelsSelection");
		var trucks = CarSelectionHandler._instance;
		Assert.Equal("70", Text(trucks.coinsText));
		for (int i = 0; i < 5; i++) Assert.Equal(i != 0 && i != 2, trucks.LockIcons[i].activeSelf);
		trucks.CarIconClicked(3);
		// After both clicks the selection is truck index 2, the third truck.
		trucks.CarIconClicked(2);
		Assert.Equal(2, CarSelectionHandler.carIndex);

		LevelSelectionHandler.mee.LevelIconClicked(1);
		trucks.OnButtonClick("StoreBtn");
		Host.Step();
		Assert.Equal(2, LevelSelectionHandler.mee.storeVal);
		Assert.False(trucks.CarSelectionPage.activeSelf);
		Assert.True(trucks.StorePage.activeSelf);
		StoreHandler.mee.OnButtonClick("BackBtn");
		Assert.True(trucks.CarSelectionPage.activeSelf);

		trucks.OnButtonClick("PlayBtn");
		Host.Run(0.1f);
		Assert.Equal("Playarea", Application.loadedLevelName);
		// carIndex 2 is the third truck, so the play area paints it with the texture named
		// Truck3Paint1.
		Assert.Equal("Truck3Paint1", TruckPaint.name);
	}

	/// <summary>Opens the store from the level page with that much owned.</summary>
	static StoreHandler Store(int levels, string trucks)
	{
		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, levels);
		PlayerPrefs.SetString(GameEnums.vehicleBought, trucks);
		Load("LevelsSelection");
		LevelSelectionHandler.mee.OnButtonClick("StoreBtn");
		Host.Step();
		return StoreHandler.mee;
	}

	[Fact]
	public void StoreHidesOwnedOffersAndAppliesPurchases()
	{
		// With all 10 levels unlocked, only the level offer hides; the truck and all-in-one offers
		// stay until every truck is bought.
		var store = Store(10, "10000");
		Assert.False(store.UnlockLevelsBtn.activeSelf);
		Assert.True(store.UnlockcarsBtn.activeSelf);
		Assert.True(store.UnlockAllBtn.activeSelf);
		store = Store(10, "11111");
		Assert.False(store.UnlockcarsBtn.activeSelf);
		Assert.False(store.UnlockAllBtn.activeSelf);

		// The success event updates the prefs and also the level and truck pages already loaded,
		// so no reload is needed to see level 10 (index 9) open.
		Store(1, "10000").UnlockAllLevelsSuccessEvent();
		Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.True(LevelSelectionHandler.mee.Levels[9].GetComponent<Button>().interactable);
		Assert.False(LevelSelectionHandler.mee.UnlockAllLevelsBtn.activeSelf);
		StoreHandler.mee.UnlockAllCarsSuccessEvent();
		Assert.Equal("11111", PlayerPrefs.GetString(GameEnums.vehicleBought));
		Assert.False(CarSelectionHandler._instance.LockIcons[4].activeSelf);
		Assert.False(CarSelectionHandler._instance.unlockAllCarsBtn.activeSelf);

		// The all-in-one purchase grants levels and trucks together and hides its own offer.
		Store(1, "10000").UnlockAllSuccessEvent();
		Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.Equal("11111", PlayerPrefs.GetString(GameEnums.vehicleBought));
		Assert.True(LevelSelectionHandler.mee.Levels[9].GetComponent<Button>().interactable);
		Assert.False(CarSelectionHandler._instance.LockIcons[1].activeSelf);
		Assert.False(StoreHandler.mee.UnlockAllBtn.activeSelf);
	}
}

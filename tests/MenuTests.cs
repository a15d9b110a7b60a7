/*
 * Checks the menu scene: defaults seeded on first start, the delayed sign-in to the game services,
 * the sound toggle kept in prefs, page switching, coin adds and the Play path through the loading
 * scene.
 */
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstStartSeedsDefaultsOnceAndSignsInAfterOneSecond()
	{
		// By 0.5 s the defaults are written and ads initialized, but sign-in waits. The further
		// 0.6 s passes the one-second mark, when sign-in happens.
		Load("MenuScene", 0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		Assert.Equal("10000", PlayerPrefs.GetString(GameEnums.vehicleBought));
		Assert.Equal("0", Text(MenuPageHandler.mee.TotalCoinsText));
		Assert.True(Advertisement.isInitialized);
		Assert.Contains("Ad action MENU 1", log.ToString());
		Assert.False(PlayGameServices.isSignedIn());
		Host.Run(0.6f);
		Assert.True(PlayGameServices.isSignedIn());

		PlayerPrefs.SetInt(GameEnums.TotalCoins, 120);
		PlayGameServices.signOut();
		// A later start keeps the saved coins. With the player signed out, it stays signed out
		// even past 1.5 s.
		Load("MenuScene", 1.5f);
		Assert.Equal("120", Text(MenuPageHandler.mee.TotalCoinsText));
		Assert.False(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void SoundButtonsSwapStoreTheValueAndMute()
	{
		Load("MenuScene");
		Assert.False(CameraSound.mute);
		MenuPageHandler.mee.OnButtonClicked("SoundOnBtn");
		Assert.False(MenuPageHandler.mee.SoundONBtn.activeSelf);
		Assert.True(MenuPageHandler.mee.SoundOFFBtn.activeSelf);
		// Sound pref 1 means muted and 0 means on. The reload below reads it back to mute the
		// camera's AudioSource and to show the OFF button.
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Sound));
		Assert.True(CameraSound.mute);

		Load("MenuScene");
		Assert.True(CameraSound.mute);
		Assert.True(MenuPageHandler.mee.SoundOFFBtn.activeSelf);
		MenuPageHandler.mee.OnButtonClicked("SoundOFFBtn");
		Assert.True(MenuPageHandler.mee.SoundONBtn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.Sound));
		Assert.False(CameraSound.mute);
	}

	[Fact]
	public void PagesPlayButtonsAndAddCoins()
	{
		Load("MenuScene");
		var menu = MenuPageHandler.mee;
		menu.OnButtonClicked("SettingBtn");
		Assert.True(menu.SettingsPage.activeSelf);
		Assert.False(menu.MenuPage.activeSelf);
		menu.OnButtonClicked("HomeBtn");
		Assert.False(menu.SettingsPage.activeSelf);
		Assert.True(menu.MenuPage.activeSelf);

		MenuPageHandler.AddCoins(30);
		Assert.Equal(30, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal("30", Text(menu.TotalCoinsText));

		menu.ShowLeaderBoard();
		Assert.True(PlayGameServices.isSignedIn());
		menu.ShowAchievements();
		Assert.Contains("Showing achievements", log.ToString());

		// Play goes through LoadingScene for one frame step before LevelsSelection.
		menu.OnButtonClicked("PlayBtn");
		Host.Step();
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Host.Step();
		Assert.Equal("LevelsSelection", Application.loadedLevelName);
	}
}

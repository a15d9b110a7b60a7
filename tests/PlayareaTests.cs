/*
 * Drives the play-area scene through Host: Drive gets past the 3.1 s intro, and Hit feeds trigger
 * entries to the truck. The tests check spawning, the intro cameras, the level timer, the fail,
 * continue and complete popups, checkpoints, ads and the camera toggle. Most checks need Host.Step
 * or Host.Run in between, because the timer, the delayed stop of Time.timeScale and scene reloads
 * only happen as time advances.
 */
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PlayareaTests : GameTest
{
	/// <summary>
	/// Looked up on each read, because a reload brings a new PlayerCar.
	/// </summary>
	static Vector3 TruckAt => GameObject.Find("PlayerCar").transform.position;

	[Fact]
	public void StartSpawnsTheLevelPaintedTruckAndCargoThenRunsTheIntroCameras()
	{
		// carIndex 1 is the second truck, so its paint comes from Car2Texture at index Tex2_Index.
		CarSelectionHandler.carIndex = 1;
		CarSelectionHandler.Tex2_Index = 2;
		LevelSelectionHandler.LevelToLoad = 2;
		Load("Playarea");
		var gm = GameManager.mee;
		Assert.NotNull(GameObject.Find("Theme2(Clone)"));
		Assert.NotNull(GameObject.Find("Level2(Clone)"));
		Assert.Equal(Vector3.zero, TruckAt);
		Assert.Same(gm.Car2Texture[2], TruckPaint);
		Assert.Equal(new Vector3(0, 3, -2), GameObject.Find("Goods").transform.position);
		Assert.True(gm.TutorialObj.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Tutorial));

		var second = GameObject.FindGameObjectWithTag("SecondCamera");
		// By 1 s the start camera is destroyed and the second camera shows, with no timer text
		// yet. By 3 s the follow camera has taken over and the timer reads 01:59.
		Host.Run(1);
		Assert.Null(GameObject.FindGameObjectWithTag("StartCamera"));
		Assert.True(second.activeSelf);
		Assert.Null(Text(gm.TimerText));
		Host.Run(2);
		Assert.False(second.activeSelf);
		Assert.True(gm.RccCamera.activeSelf);
		Assert.Equal("01:59", Text(gm.TimerText));

		// On this second start the Tutorial pref is already 1, so the tutorial stays hidden.
		Load("Playarea");
		Assert.False(GameManager.mee.TutorialObj.activeSelf);
	}

	[Fact]
	public void TestingPathSpawnsTheFirstOfEachAndSkipsTheIntro()
	{
		Scenes.isTesting = true;
		GameManager.fromCheckPoint = true;
		GameManager.checkPointCount = 1;
		Load("Playarea");
		Assert.NotNull(GameObject.Find("Theme1(Clone)"));
		Assert.NotNull(GameObject.Find("Goods"));
		// Checkpoint 1's spot is z 100; the continue tests below reach the same position.
		Assert.Equal(new Vector3(0, 0, 100), TruckAt);
		Assert.NotNull(Text(GameManager.mee.TimerText));
		Host.Run(3.5f);
		Assert.True(GameManager.mee.RccCamera.activeSelf);
		Assert.Null(GameObject.FindGameObjectWithTag("SecondCamera"));
	}

	[Fact]
	public void TimerFloorsSecondsAndAtZeroOffersTheVideoThenContinueGivesThirtySecondsAndCloseFails()
	{
		var gm = Drive();
		// 59.62 s less one step is still above 59, and the display floors it: 00:59, where
		// rounding would give 01:00.
		gm.LevelTime[0] = 59.62f;
		Host.Step();
		Assert.Equal("00:59", Text(gm.TimerText));

		// With UnlockAllresumes at 1, the time-up popup offers Continue in place of the video
		// button.
		PlayerPrefs.SetInt(GameEnums.UnlockAllresumes, 1);
		gm.LevelTime[0] = 0.01f;
		Host.Step();
		Assert.True(gm.WatchVideoPopup.activeSelf);
		Assert.Equal("Time Up...", gm.lfReasonText.text);
		Assert.True(GameObject.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic);
		// The timer is frozen while the popup is up: one more step leaves LevelTime unchanged.
		float left = gm.LevelTime[0];
		Host.Step();
		Assert.Equal(left, gm.LevelTime[0]);
		Assert.True(gm.ContinueBtn.activeSelf);
		Assert.False(gm.WatchVideoBtn.activeSelf);

		gm.ButtonClickEvents("ContinueBtn");
		Assert.Equal(30, gm.LevelTime[0]);
		Assert.False(gm.WatchVideoPopup.activeSelf);
		Assert.False(GameObject.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic);

		gm.LevelTime[0] = 0.01f;
		Host.Step();
		Assert.True(gm.WatchVideoPopup.activeSelf);
		// Close shows the fail popup on the next step and puts timeScale back to 1. The LEVELFAIL
		// ad action is logged within a second.
		gm.ButtonClickEvents("CloseBtn");
		Host.Step();
		Assert.True(gm.LevelFailPopup.activeSelf);
		Assert.False(gm.WatchVideoPopup.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.Contains("Ad action LEVELFAIL 3", log.ToString());
	}

	[Fact]
	public void FinishPaysOnceUnlocksFromTheHighestAndSubmitsTheScore()
	{
		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
		var gm = Drive();
		// 40 s left on level 1 earns the 1500 reward. The level-10 run below, with 30.01 s before
		// one step, earns 1000.
		gm.LevelTime[0] = 40;
		Hit(GameObject.FindGameObjectWithTag("Finish"));
		Assert.True(gm.LevelCompletePopup.activeSelf);
		Assert.Contains(gm.GeneratedScore, gm.ScoreArray);
		Assert.Equal("1500", Text(gm.LC_LevelRewardsText));
		int coins = gm.GeneratedScore + 1500;
		Assert.Equal(coins, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal(coins.ToString(), Text(gm.LC_TotalScoreText));
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
		// The leaderboard gets the new coin total, not the level score alone.
		Assert.Equal(coins, PlayGameServices.scores[GSConfig.LeaderBoardID]);
		Assert.True(gm.LC_UnlockAllLevels.activeSelf);
		gm.LevelTime[0] = 0.01f;
		Host.Step();
		Assert.False(gm.WatchVideoPopup.activeSelf);
		// After the finish the timer no longer opens the video popup, and a second
		// LoadLevelComplete neither pays nor unlocks again.
		gm.LoadLevelComplete();
		Assert.Equal(coins, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));

		// With all 10 already unlocked, finishing level 10 keeps the count at 10 and hides the
		// unlock-all offer.
		PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 10);
		gm = Drive(10);
		gm.LevelTime[9] = 30.01f;
		Host.Step();
		Hit(GameObject.FindGameObjectWithTag("Finish"));
		Assert.Equal("1000", Text(gm.LC_LevelRewardsText));
		Assert.False(gm.LC_UnlockAllLevels.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
	}

	[Fact]
	public void GroundAndCargoFailsStopTimeAndCloseShowsTheAdByTurns()
	{
		// Ads are initialized so that the second Close below can play the video ad.
		Advertisement.Initialize("game", false);
		var gm = Drive();
		Hit(GameObject.FindGameObjectWithTag("Ground"));
		Assert.True(gm.WatchVideoPopup.activeSelf);
		// Time stops between 0.3 and 0.4 s after the fail, not at once.
		Host.Run(0.3f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.1f);
		Assert.Equal(0, Time.timeScale);

		GameManager.fromCheckPoint = true;
		GameManager.checkPointCount = 1;
		gm.ButtonClickEvents("CloseBtn");
		Assert.True(gm.LevelFailPopup.activeSelf);
		Assert.False(gm.WatchVideoPopup.activeSelf);
		Assert.False(GameManager.fromCheckPoint);
		Assert.Equal(0, GameManager.checkPointCount);
		Assert.Equal(1, Time.timeScale);
		Host.Run(1.1f);
		Assert.Contains("Ad action LEVELFAIL 3", log.ToString());
		// Closes take turns: the first logs the LEVELFAIL ad action, and this second one plays the
		// video ad, after which adType is 0 again.
		gm.ButtonClickEvents("CloseBtn");
		Host.Run(1.1f);
		Assert.Contains("Ad video played: video", log.ToString());
		Assert.Equal(0, GameManager.adType);

		gm = Drive();
		// The cargo touching the fail object counts as a fail and removes the cargo.
		LevelFailScript.mee.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Goods")));
		Assert.True(gm.WatchVideoPopup.activeSelf);
		Assert.Null(GameObject.Find("Goods"));
		Host.Run(0.4f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ContinueAfterAFailReturnsToTheCheckpointHitOrTheStart()
	{
		var gm = Drive();
		// Moved off the start so that Continue's return to Vector3.zero shows.
		GameObject.Find("PlayerCar").transform.position = new Vector3(5, 0, 50);
		Hit(GameObject.FindGameObjectWithTag("Ground"));
		gm.ButtonClickEvents("ContinueBtn");
		Assert.Equal(Vector3.zero, TruckAt);
		Assert.False(gm.WatchVideoPopup.activeSelf);

		// A passed checkpoint hides and raises checkPointCount. The next Continue returns to its
		// spot at z 100 instead of the start.
		Hit(CheckPoint(1));
		Assert.False(CheckPoint(1).activeInHierarchy);
		Assert.Equal(1, GameManager.checkPointCount);
		GameObject.Find("PlayerCar").transform.position = new Vector3(5, 0, 150);
		Hit(GameObject.FindGameObjectWithTag("Ground"));
		// The run lets time stop first, so the check shows that Continue restores timeScale 1.
		Host.Run(0.4f);
		gm.ButtonClickEvents("ContinueBtn");
		Assert.Equal(new Vector3(0, 0, 100), TruckAt);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RewardedContinueReloadsAtTheCheckpointReachedClampedToTheLast()
	{
		Advertisement.Initialize("game", false);
		var gm = Drive();
		Hit(CheckPoint(1));
		// The video plays at once, and the scene reloads on the next step with a new GameManager,
		// starting at the checkpoint and without the start camera.
		gm.WatchVideoToContinue();
		Host.Step();
		Assert.NotSame(gm, GameManager.mee);
		Assert.Equal(new Vector3(0, 0, 100), TruckAt);
		Assert.Null(GameObject.FindGameObjectWithTag("StartCamera"));
		Host.Run(0.2f);
		Assert.True(GameManager.mee.RccCamera.activeSelf);

		// 5 is past the last checkpoint; the reload clamps the count to 2 and starts at its spot,
		// z 200.
		GameManager.checkPointCount = 5;
		GameManager.mee.WatchVideoToContinue();
		Host.Step();
		Assert.Equal(2, GameManager.checkPointCount);
		Assert.Equal(new Vector3(0, 0, 200), TruckAt);

		gm = GameManager.mee;
		Hit(GameObject.FindGameObjectWithTag("Finish"));
		// After the finish the rewarded continue does nothing: the same GameManager stays.
		gm.WatchVideoToContinue();
		Host.Step();
		Assert.Same(gm, GameManager.mee);
	}

	[Fact]
	public void PauseResumeRetryHomeNextAndShare()
	{
		var gm = Drive();
		gm.ButtonClickEvents("PauseBtn");
		Assert.True(gm.PausePopup.activeSelf);
		// By 1.1 s after Pause, time has stopped; Resume restores it.
		Host.Run(1.1f);
		Assert.Equal(0, Time.timeScale);
		gm.ButtonClickEvents("ResumeBtn");
		Assert.False(gm.PausePopup.activeSelf);
		Assert.Equal(1, Time.timeScale);
		gm.ButtonClickEvents("ShareBtn");
		Assert.Contains("Shared the level complete", log.ToString());

		// Retry clears the checkpoint, so the truck restarts at the origin although checkpoint 1
		// was set.
		GameManager.fromCheckPoint = true;
		GameManager.checkPointCount = 1;
		gm.ButtonClickEvents("RetryBtn");
		Host.Step();
		Assert.NotSame(gm, GameManager.mee);
		Assert.False(GameManager.fromCheckPoint);
		Assert.Equal(Vector3.zero, TruckAt);

		GameManager.mee.ButtonClickEvents("HomeBtn");
		Host.Run(0.1f);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Drive().ButtonClickEvents("NextBtn");
		Host.Run(0.1f);
		Assert.Equal("LevelsSelection", Application.loadedLevelName);
	}

	[Fact]
	public void VideoForCashPaysOnlyOnTheCompletePopupAndDoubleCoinsAddsTwiceTheEarnings()
	{
		Advertisement.Initialize("game", false);
		var gm = Drive();
		gm.VideoForCash();
		Assert.Equal(0, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Hit(GameObject.FindGameObjectWithTag("Finish"));
		int earned = int.Parse(Text(gm.LC_CoinsText));
		// Example: if the finish shows 1800, the video makes 2300, and doubling adds 2 × 1800 for
		// 5900 = 1800 × 3 + 500.
		gm.VideoForCash();
		Assert.Equal(earned + 500, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		gm.ButtonClickEvents("GetDoubleCoinsBtn");
		Assert.Equal(earned * 3 + 500, PlayerPrefs.GetInt(GameEnums.TotalCoins));
		Assert.Equal((earned * 3 + 500).ToString(), Text(gm.LC_TotalScoreText));
	}

	[Fact]
	public void CameraButtonSwapsCockpitAndFollowWithTheTrucksCameraConfig()
	{
		var gm = Drive();
		// The first press switches to the cockpit camera. 8 and 4 are the follow distance and
		// height set for the default truck, carIndex 0.
		gm.CameraButtonClicked();
		Assert.Same(GameObject.FindGameObjectWithTag("DriverCam"), RCC_Camera.mee.Target);
		Assert.True(gm.Cockpit.activeSelf);
		Assert.Equal(8, RCC_Camera.mee.TPSDistance);
		Assert.Equal(4, RCC_Camera.mee.TPSHeight);
		gm.CameraButtonClicked();
		Assert.Same(GameObject.FindGameObjectWithTag("PlayerFollow"), RCC_Camera.mee.Target);
		Assert.False(gm.Cockpit.activeSelf);
	}
}

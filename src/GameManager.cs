/*
 * Runs one play session of a driving level. Start builds the scene from prefabs (theme, level,
 * player car, goods), taken either from the inspector test fields or from the static choices in
 * LevelSelectionHandler and CarSelectionHandler, then stages cameras before the driving camera
 * comes on. While StartTimer is set, Update counts down this level's entry in LevelTime, and
 * reaching zero opens the continue popup. Level complete and level fail show popups, pay coins
 * into PlayerPrefs and alternate ads through the static adType counter. The static checkpoint
 * fields survive scene reloads, and the button names passed to ButtonClickEvents drive the rest.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Prime31;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the latest instance. Other scripts such as LevelFailScript reach the popups
	/// and StopTime through it, so it is only usable after this object's Awake.
	/// </summary>
	public static GameManager mee;
	public GameObject[] playerCars;
	/// <summary>
	/// SpawnTheme indexes this with fixed slots 0 to 2, and testing mode indexes it with
	/// ThemeNumber minus one.
	/// </summary>
	public GameObject[] Themes;
    /// <summary>
    /// Indexed by level number minus one, so element 0 is level 1.
    /// </summary>
    public  GameObject[] Levels;
	[HideInInspector]
    public GameObject CarSpawnPoint;
	[HideInInspector]
	public GameObject GoodsSpawnPoint;
	/// <summary>
	/// In normal play this is indexed by LevelToLoad minus one, one goods prefab per level; in
	/// testing mode it is indexed by GoodsNum minus one.
	/// </summary>
	public GameObject[] GoodsObj;
	[Header("For Texture of Player Car")]
	public GameObject CarsForTexChange;
	/// <summary>
	/// Each texture array belongs to one carIndex value from 0 to 4. ApplyTextureForPlayerCar
	/// indexes it with the matching CarSelectionHandler Tex index.
	/// </summary>
	public Texture[] Car1Texture;
	public Texture[] Car2Texture;
	public Texture[] Car3Texture;
	public Texture[] Car4Texture;
	public Texture[] Car5Texture;

	/// <summary>
	/// When true, Start uses the one-based ThemeNumber, LevelNum, CarNum and GoodsNum instead of
	/// the selection handlers.
	/// </summary>
	public bool isTesting;
	public int ThemeNumber;
	public int LevelNum;
	public int CarNum;
	public int GoodsNum;



	[Header("UI Popups")]
	public GameObject WatchVideoPopup;
	public GameObject LevelCompletePopup;
	public GameObject LevelFailPopup;
	public GameObject PausePopup;
	public Text lfReasonText;

	public GameObject LevelsScoreText;
	public GameObject LevelRewardText;
	public GameObject TotalCoinsText;

	/// <summary>
	/// Pool from which AssignScore picks one value at random; it must not be empty.
	/// </summary>
	public int[] ScoreArray;
	public  GameObject Pause_TotalScoreText;
	public 	GameObject LC_TotalScoreText;
	public GameObject LF_TotalScoreText;
	public GameObject LC_LevelRewardsText;
	public GameObject LC_CoinsText;



	public GameObject RccCamera;
	GameObject StartCamera;
	GameObject SecondCamera;

	public GameObject LC_UnlockAllLevels;
	public GameObject LF_UnlockAllevels;
	[SerializeField]
	public GameObject TutorialObj;
	public GameObject WatchVideoBtn;
	public GameObject UnlockResumesAlwaysBTn;
	public GameObject ContinueBtn;
	/// <summary>
	/// Gates the countdown in Update. EnableRealCamera, StartTime and the checkpoint respawn set
	/// it; StopTime, level complete, fail close and time-up clear it.
	/// </summary>
	bool StartTimer;
	/// <summary>
	/// Static, so it outlives a scene reload. When true, the car spawns at
	/// checkPoints[checkPointCount] instead of StartPos, and in normal play the intro camera
	/// sequence is skipped.
	/// </summary>
	public static bool fromCheckPoint;
	public static int checkPointCount;
	/// <summary>
	/// Static counter incremented on each level complete and each fail close. Starting from 0, the
	/// first end makes it 1 and shows the config ad; the next makes it 2, which shows the Unity
	/// video and resets it to 0.
	/// </summary>
	public static int adType;
	public bool islf;
	public bool islc;

	public int RandomScore;
	public int GeneratedScore;
	int RewardScore;
	int CoinsEarned;

	/// <summary>
	/// Seconds left per level, indexed by level number minus one. StartLevelTime decreases the
	/// entry in place.
	/// </summary>
	public float[] LevelTime;
	public GameObject TimerText;
	public bool timerEnd;

	/// <summary>
	/// Cycles through 1 (cockpit view) and then 2 (follow view, which resets it to 0) in
	/// CameraButtonClicked.
	/// </summary>
	int CamCount;
	public GameObject Cockpit;


	#region Awake and Start
	void Awake () 
	{
		mee = this;
	}
	void Start ()
	{
		islf = false;
		islc = false;

		// The in-game config action only runs when the ad alternation is back at 0.
		if(adType == 0)
		{
            if (gameConfigs.mee)
                gameConfigs.mee.runActions(gameConfigs.INGAME_page, 1);
		}

		// timeScale is global and survives scene loads, so a pause or popup before a reload could
		// otherwise leave the new scene frozen.
		Time.timeScale = 1;
        if (isTesting)
        {
            // These indexes are one-based, so ThemeNumber, LevelNum, CarNum and GoodsNum must be
            // at least 1.
            Instantiate(Themes[ThemeNumber - 1], Vector3.zero, Quaternion.identity);
            Instantiate(Levels[LevelNum - 1] , Vector3.zero, Quaternion.identity);
            // The tag lookups come after the instantiations so that objects from the new prefabs
            // can be found.
            CarSpawnPoint = GameObject.FindGameObjectWithTag("StartPos");
            StartCamera = GameObject.FindGameObjectWithTag("StartCamera");
            SecondCamera = GameObject.FindGameObjectWithTag("SecondCamera");
            if (fromCheckPoint == false)
            {
                GameObject playercarInstance = Instantiate(playerCars[CarNum - 1], CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation);
                playercarInstance.name = "PlayerCar";
            }
            else
            {
                GameObject playercarInstance = Instantiate(playerCars[CarNum - 1], FindObjectOfType<CheckPointManager>().checkPoints[checkPointCount].transform.position, FindObjectOfType<CheckPointManager>().checkPoints[checkPointCount].transform.rotation);
                playercarInstance.name = "PlayerCar";
            }

            GoodsSpawnPoint = GameObject.FindGameObjectWithTag("GoodsSpawnPoint");
            GameObject GoodsObjInstance = Instantiate(GoodsObj[GoodsNum - 1], GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation);
            GoodsObjInstance.name = "Goods";
            // Testing mode skips the staged cameras and turns the driving camera on after 3.5 s,
            // which also starts the countdown.
            Invoke("EnableRealCamera", 3.5f);
            StartTimer = true;
        }
        else
        {
            // Order matters: the theme and level must exist before StartPos is looked up, and
            // SpawnPlayerCar needs the CheckPointManager placed by the level.
            SpawnTheme();
            SpawnLevels();
            CarSpawnPoint = GameObject.FindGameObjectWithTag("StartPos");
            if (fromCheckPoint == false)
            {
                // On a fresh start the start camera hands over to the second camera after 1 s, and
                // the driving camera follows 2 s later, so the countdown begins about 3 s in.
                Invoke("EnableOtherCamera", 1f);
            }
            SpawnPlayerCar();
            // Runs after the car is spawned. It looks up the object tagged CarTexture and textures
            // it for the selected car.
            ApplyTextureForPlayerCar();
            SpawnGoods();

            GoodsSpawnPoint = GameObject.FindGameObjectWithTag("GoodsSpawnPoint");
            StartCamera = GameObject.FindGameObjectWithTag("StartCamera");
            Debug.Log("GooodsSpawnPoint Position::" + GoodsSpawnPoint.transform.position);
        }

        Pause_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
		// A Tutorial value of 1 means the tutorial was already seen; any other value, including an
		// unset key, shows it.
		if (PlayerPrefs.GetInt(GameEnums.Tutorial) == 1)
        {
            TutorialObj.SetActive(false);
        }
        else
        {
            TutorialObj.SetActive(true);
            TutorialScript.mee.ChangeTutorial();
		}

		// A Sound value of 1 mutes the main camera's AudioSource; any other value unmutes it.
		if (PlayerPrefs.GetInt (GameEnums.Sound) == 1)
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = true;
			print ("sound is off now");
		} 
		else
		{
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = false;
			print ("sound is on");
		}


	}
	#endregion
	/// <summary>
	/// Opens the continue popup and freezes time 0.35 s later, giving the popup a moment to appear
	/// before timeScale drops to 0.
	/// </summary>
	public void CallVideoPopUp()
	{
		
		mee.WatchVideoPopup.SetActive(true);
		Invoke ("StopTime",0.35f);
	}
	/// <summary>
	/// check what ad to show unity vs normal
	/// if adType is 1 show normal ad,
	/// else show unity ad and reset adType
	/// </summary>
	void CheckAdType()
	{
		if (adType == 1) {
			print ("+++ show normal ad here");
			Invoke ("ShowAd", 1);

		} else {
			print ("+++ show unity ad now");
			Invoke ("NormalVideo", 1);
			// Resetting to 0 makes the next level end count from 1 again, so the config ad and the
			// Unity video take turns.
			adType = 0; 
		}


	}
	#region Normal Video Ads Function
	public void NormalVideo()
	{
		// Plays only if the video is ready. The result is only logged, and no reward is given.
		if (Advertisement.IsReady ("video")) {
            Advertisement.Show ("video", new ShowOptions () {
				resultCallback = (ShowResult result) => {
					Debug.Log ("UnityAdsss=" + result.ToString ());
					if (result.ToString () == "Finished") {
						print ("video shown");
					}


				}
			});
		}
	}
	void ShowAd()
	{
        if (gameConfigs.mee)
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 3);
	}
	#endregion

	public void CloseTutorial()
	{
		TutorialObj.SetActive (false);
	}
	/// <summary>
	/// Second intro step: swaps the start camera for the second camera, then schedules the driving
	/// camera.
	/// </summary>
	void EnableOtherCamera()
	{
		SecondCamera = GameObject.FindGameObjectWithTag ("SecondCamera");
		StartCamera.SetActive (false);
		SecondCamera.SetActive (true);
		Invoke("EnableRealCamera",2f);
	}
	/// <summary>
	/// Expects SecondCamera to be already found, either in Start (testing mode), in
	/// EnableOtherCamera or in the checkpoint branch of SpawnPlayerCar.
	/// </summary>
	void EnableRealCamera()
	{
		RccCamera.SetActive (true);
		SecondCamera.SetActive (false);
		Debug.Log ("Camera ON");
		StartTimer = true;
	}

	void Update()
	{
		// StartLevelTime runs every frame while the flag is set, and it clears the flag itself
		// when time runs out.
		if (StartTimer)
        {
            StartLevelTime();
        }
    }


	#region Spawning Player Car

	void SpawnLevels()
	{
		// LevelToLoad is one-based: level 1 uses Levels[0].
		Instantiate (Levels [LevelSelectionHandler.LevelToLoad - 1], Vector3.zero, Quaternion.identity);

	}


	void SpawnPlayerCar()
	{
		// Clamps an index that is too large to the last checkpoint. With 5 checkpoints, a count of
		// 7 becomes 4. This runs even when fromCheckPoint is false, so the level must contain a
		// CheckPointManager.
		if (checkPointCount >= FindObjectOfType<CheckPointManager> ().checkPoints.Length-1)
		{
			checkPointCount = FindObjectOfType<CheckPointManager> ().checkPoints.Length-1;

		}
		print ("cp count "+checkPointCount);
		/// We are respawning car at checkpoint hitted or the check point before that
		if (fromCheckPoint == false) {
			
			// carIndex is zero-based, unlike the one-based CarNum of testing mode.
			GameObject playercarInstance = Instantiate (playerCars [CarSelectionHandler.carIndex], CarSpawnPoint.transform.position, CarSpawnPoint.transform.rotation);
			playercarInstance.name = "PlayerCar";
		} else {

			GameObject playercarInstance = Instantiate (playerCars [CarSelectionHandler.carIndex], FindObjectOfType<CheckPointManager> ().checkPoints [checkPointCount].transform.position, FindObjectOfType<CheckPointManager> ().checkPoints [checkPointCount].transform.rotation);
			playercarInstance.name = "PlayerCar";
			// The checkpoint respawn skips the intro: both staging cameras are turned off and the
			// driving camera comes on after 0.1 s.
			StartCamera = GameObject.FindGameObjectWithTag ("StartCamera");
			StartCamera.SetActive (false);
			SecondCamera = GameObject.FindGameObjectWithTag ("SecondCamera");
			SecondCamera.SetActive (false);
			Invoke ("EnableRealCamera", 0.1f);
			Debug.Log ("Camera ON");
			StartTimer = true;
		}


	}
	void ApplyTextureForPlayerCar()
	{
		CarsForTexChange = GameObject.FindGameObjectWithTag ("CarTexture");
		// A carIndex outside 0 to 4 leaves the texture unchanged.
		if (CarSelectionHandler.carIndex == 0) 
		{
			CarsForTexChange.GetComponent<MeshRenderer> ().material.mainTexture = Car1Texture [CarSelectionHandler.Tex1_Index];

		}
		if (CarSelectionHandler.carIndex == 1) 
		{
			CarsForTexChange.GetComponent<MeshRenderer> ().material.mainTexture = Car2Texture [CarSelectionHandler.Tex2_Index];
		}
		if (CarSelectionHandler.carIndex == 2) 
		{
			CarsForTexChange.GetComponent<MeshRenderer> ().material.mainTexture = Car3Texture [CarSelectionHandler.Tex3_Index];

		}
		if (CarSelectionHandler.carIndex == 3) 
		{
			CarsForTexChange.GetComponent<MeshRenderer> ().material.mainTexture = Car4Texture [CarSelectionHandler.Tex4_Index];

		}
		if (CarSelectionHandler.carIndex == 4) 
		{
			CarsForTexChange.GetComponent<MeshRenderer> ().material.mainTexture = Car5Texture [CarSelectionHandler.Tex5_Index];

		}



	}

	#endregion
	#region Spawning Goods
	void SpawnGoods()
	{
		GoodsSpawnPoint = GameObject.FindGameObjectWithTag ("GoodsSpawnPoint");
		// Goods are chosen by level, not by car: level 3 uses GoodsObj[2].
		GameObject GoodsObjInstance = Instantiate (GoodsObj [LevelSelectionHandler.LevelToLoad-1], GoodsSpawnPoint.transform.position, GoodsSpawnPoint.transform.rotation);
		GoodsObjInstance.name = "Goods";
		Debug.Log ("Goods Instance Spawn POsition::" + GoodsObjInstance.transform.position);
	}
	#endregion

	#region Spawning Theme
	void SpawnTheme()
	{
		// Maps levels to three themes: levels 1, 4, 5 and 9 use theme 0; levels 2, 6 and 10 use
		// theme 1; levels 3, 7 and 8 use theme 2. Any other level number spawns no theme.
		if (LevelSelectionHandler.LevelToLoad == 1 || LevelSelectionHandler.LevelToLoad == 4 || LevelSelectionHandler.LevelToLoad == 5 || LevelSelectionHandler.LevelToLoad == 9) 
		{
				Instantiate (Themes [0], Vector3.zero, Quaternion.identity);
		}
		if (LevelSelectionHandler.LevelToLoad == 2 || LevelSelectionHandler.LevelToLoad == 6 || LevelSelectionHandler.LevelToLoad == 10 ) 
		{
				
				Instantiate (Themes [1], Vector3.zero, Quaternion.identity);
		}
		if (LevelSelectionHandler.LevelToLoad == 3 || LevelSelectionHandler.LevelToLoad == 7 || LevelSelectionHandler.LevelToLoad == 8) 
		{
				
				Instantiate (Themes [2], Vector3.zero, Quaternion.identity);
		}
	}

	#endregion

	/// <summary>
	/// Resumes game time and the countdown together. StartLevelTime calls this every frame, so a
	/// running timer keeps timeScale at 1.
	/// </summary>
	public void StartTime()
	{
		Time.timeScale = 1;
		StartTimer = true;
	}
	/// <summary>
	/// Freezes the whole game through timeScale and halts the countdown. Callers often delay it
	/// with Invoke so that a popup can appear first.
	/// </summary>
	public void StopTime()
	{
		Time.timeScale = 0;
		StartTimer = false;
	}


	public void LoadLevelComplete()
	{
		LevelCompletePopup.SetActive (true);
		StartTimer = false;
		// Clearing the checkpoint state makes the next scene load start from StartPos.
		fromCheckPoint = false;
		checkPointCount = 0;
		// A LevelsUnlocked value of 10 means every level is open, so the unlock-all offer is
		// hidden.
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {
			LC_UnlockAllLevels.SetActive (false);
		}

		// Coins are only paid while the car controller flags completion. AssignScore clears that
		// flag, so a second call pays nothing.
		if (RCC_CarControllerV3.mee.IsLevelCompleted)
		{
			AssignScore ();
		}
		// Unlocks the next level only when the finished level is the highest one unlocked;
		// replaying an earlier level, or finishing the last (10), unlocks nothing.
		if (LevelSelectionHandler.LevelToLoad >= PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) && LevelSelectionHandler.LevelToLoad < 10) {
			PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + 1);
		}
		Debug.Log ("Levels Unlocked in level complete is::"+PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		islc = true;
		islf = false;
		// Advances the ad alternation. islc was just set, so CheckAdType runs on every completion.
		adType++;

		if(islc)
			CheckAdType ();
		
		GSConfig.CheckAchievments ();
		// The leaderboard receives the saved coin total, not this level's score.
		PlayGameServices.submitScore (GSConfig.LeaderBoardID, PlayerPrefs.GetInt (GameEnums.TotalCoins), "HighScore");

	}
	/// <summary>
	/// Used by the rewarded-video continue. It resumes time and reloads the current scene; the
	/// static checkpoint fields keep their values across the reload.
	/// </summary>
	void WatchVideoSuccessEventNew()
	{
        Time.timeScale = 1;

        StartTime();
        WatchVideoPopup.SetActive(false);
        Application.LoadLevel(Application.loadedLevel);
    }
	public void WatchVideoSuccessEvent()
	{
		WatchVideoPopup.SetActive (false);
		Time.timeScale = 1;

        StartTime();
        Debug.Log("watch video success:");

		// Time-up continue: the level clock is refilled to 30 s and the car is released; the
		// countdown resumes through StartTime above.
		if (timerEnd) {
			Debug.Log ("timer starts again from 30 seconds." + timerEnd + " Time.timescale is::"+Time.timeScale);

			// The net effect of these lines is that the body ends up non-kinematic, which undoes
			// the freeze set when time ran out.
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody>().isKinematic = true;
			LevelTime [LevelSelectionHandler.LevelToLoad - 1] = 30f;
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody>().isKinematic = false;
			Time.timeScale = 1;
			timerEnd = false;
		} else {
			/// when player hits check point car will respawn at that checkpoint
			if (RCC_CarControllerV3.mee.isCheckpointHit) {
				Debug.Log ("Hitted chekcpoint");
				// The body is kinematic while it is moved, and it is released after either branch.
				GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("PlayerCar").transform.position = RCC_CarControllerV3.mee.RespawnPoint.transform.position;
				GameObject.Find ("PlayerCar").transform.rotation = RCC_CarControllerV3.mee.RespawnPoint.transform.rotation;
			}
			/// else it will respawn at start position
			else {
				Debug.Log ("Not Hitted chekcpoint");
				GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("PlayerCar").transform.position = CarSpawnPoint.transform.position;
				GameObject.Find ("PlayerCar").transform.rotation = CarSpawnPoint.transform.rotation;
			}
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = false;
		}

    }



	void AssignScore()
	{
		// Integer Random.Range excludes its upper bound, so any index of ScoreArray can be picked.
		// For example, {100, 200, 300} yields one of those three values.
		RandomScore = ScoreArray [UnityEngine.Random.Range (0, ScoreArray.Length)];
		GeneratedScore = RandomScore;
		Debug.Log ("generated score::" + GeneratedScore);
		LevelsScoreText.GetComponent<Text>().text = GeneratedScore.ToString();
		AssignLevelRewards ();
		AssignCoins ();
		RCC_CarControllerV3.mee.IsLevelCompleted = false;



	}


	void AssignLevelRewards()
	{
		// Uses the time left: above 30 s gives 1500 and below gives 1000. At exactly 30 both tests
		// pass and the second one wins, giving 1000.
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] >= 30) {
			RewardScore = 1500;
			LC_LevelRewardsText.GetComponent<Text>().text = RewardScore.ToString();
		}
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] <= 30) {
			RewardScore = 1000;
			LC_LevelRewardsText.GetComponent<Text>().text = RewardScore.ToString();
		}
	}
	void AssignCoins()
	{
		// Example: a score of 200 plus a reward of 1500 adds 1700 coins to the saved total.
		CoinsEarned = GeneratedScore + RewardScore;
		Debug.Log ("Coins earned::" + GeneratedScore + " "+RewardScore+"=="+CoinsEarned);
		LC_CoinsText.GetComponent<Text>().text = CoinsEarned.ToString();
		PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + CoinsEarned);
		LC_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
	}

	public void WatchVideoToContinue()
	{
		// The continue is only granted when the video finished, the scene is still Playarea and
		// neither popup flag is set. Any other result gives nothing.
		if (Advertisement.IsReady ("rewardedVideo")) {
            Advertisement.Show ("rewardedVideo", new ShowOptions () {
				resultCallback = (ShowResult result) => {
					Debug.Log ("UnityAdsss=" + result.ToString ());
					if (result.ToString () == "Finished" && Application.loadedLevelName == "Playarea" && islc == false && islf == false ) {
						WatchVideoSuccessEventNew ();
                        gameConfigs.mee.jarToast("Game Continued...");
                    }

				}
			});
		} else {
            if (gameConfigs.mee)
                gameConfigs.mee.jarToast("Video is getting ready, please wait");
        }
	}
	/// <summary>
	/// Each if is tested in turn rather than as else-if. RetryBtn appears in two blocks, and only
	/// the first one clears the checkpoint state.
	/// </summary>
	public void ButtonClickEvents(string BtnName)
	{
		if (BtnName == "PauseBtn") {
			PausePopup.SetActive (true);
			// Pause waits 1 s of game time before freezing.
			Invoke ("StopTime", 1);
		}
		if (BtnName == "WatchVideoBtn") {
			
		}
		if (BtnName == "CloseBtn") {
			WatchVideoPopup.SetActive (false);
			LevelFailPopup.SetActive (true);
			fromCheckPoint = false;
			checkPointCount = 0;
			// Time resumes behind the fail popup, so that the delayed ad call below can still run.
			// The level clock stays stopped.
			Time.timeScale = 1;
			StartTimer = false;

			if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {
				LF_UnlockAllevels.SetActive (false);
			}
			LF_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();

			islf = true;
			islc = false;
			adType++;

			if (islf) {
				CheckAdType ();
			}
		}
		if (BtnName == "UnlockResumesBtn") {
			Debug.Log ("Unlock resumes always");
		}

		if (BtnName == "ContinueBtn")
        {
            WatchVideoPopup.SetActive (false);
			// WatchVideoSuccessEvent decides whether to refill the clock (time-up) or to move the
			// car back to a checkpoint or to the start.
			StartTime ();
			WatchVideoSuccessEvent ();
           
        }



		if (BtnName == "NextBtn") {
			
			// LoadingScene reads GameEnums._SceneToLoad. Setting it after the call still works
			// because LoadScene finishes on a later frame.
			SceneManager.LoadScene ("LoadingScene");
			GameEnums._SceneToLoad = "LevelsSelection";
		}
		if (BtnName == "GetDoubleCoinsBtn")
			
		{
			GetDoubleCoins ();
		}
		if (BtnName == "ShareBtn") {
			FBMainMenu.Instance.ShareLevelCompleteNormal();
			Debug.Log ("Share btn clicked");
		}
		if (BtnName == "LC_UnlockAllLevelsBtn") {
			Debug.Log ("Unlock all levels btn clicked");
		}
		if (BtnName == "LC_GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtnClicked") {
			Debug.Log ("Free gift btn clicked");
		}
		if (BtnName == "RetryBtn")
		{
            checkPointCount = 0;
			fromCheckPoint = false;
			SceneManager.LoadScene ("Playarea");
		}
		if (BtnName == "LF_UnlockAllLevelsBtn") {
			Debug.Log ("Unlock all levels btn clicked");
		}
		if (BtnName == "HomeBtn") {
			
			SceneManager.LoadScene ("LoadingScene");
			GameEnums._SceneToLoad = "MenuScene";
			fromCheckPoint = false;
			checkPointCount = 0;
		}
		if (BtnName == "LF_GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
			Debug.Log ("Free gifts btn clicked");
		}
		if (BtnName == "ResumeBtn") {
			PausePopup.SetActive (false);
			StartTime ();
		}
		if (BtnName == "RetryBtn") {
            SceneManager.LoadScene ("Playarea");
			Debug.Log ("retry btn clicked");
		}
		if (BtnName == "MoreGamesBtn") {
			Debug.Log ("More games btn clicked");
		}
		if (BtnName == "Pause_FreeGiftsBtn") {
			Debug.Log ("Free gifts btn clicked");
		}
		if (BtnName == "Pause_GetCoinsBtn") {
		}


	}
	//	for double coins btn
	void GetDoubleCoins()
	{
		// Adds twice the earned coins on top of what AssignCoins already added. For example, 1700
		// earned adds 3400 more.
		PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + (CoinsEarned * 2));
		LC_TotalScoreText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
	}


	/// <summary>
	/// Called each frame from Update. It subtracts the frame's scaled delta time from this level's
	/// entry in LevelTime.
	/// </summary>
	void StartLevelTime()
	{
		StartTime ();

		LevelTime [LevelSelectionHandler.LevelToLoad - 1] -=UnityEngine.Time.deltaTime;

		// Example: 95.4 s shows as "01:35"; the seconds are floored too, so 59.6 s shows as "00:59".
		float minutes = Mathf.Floor(LevelTime [LevelSelectionHandler.LevelToLoad - 1] / 60);
		float seconds = Mathf.Floor(LevelTime [LevelSelectionHandler.LevelToLoad - 1] % 60);

		string curTime = minutes.ToString("00") + ":" + seconds.ToString("00");



		TimerText.GetComponent<Text> ().text = curTime;
		// At 0 the clock stops, so the popup opens and the car is frozen once; Continue starts it
		// again.
		if (LevelTime [LevelSelectionHandler.LevelToLoad - 1] <= 0) {
			timerEnd = true;
			StartTimer = false;
			mee.WatchVideoPopup.SetActive (true);
			print ("time up");
			lfReasonText.text = "Time Up...";
			// With the unlock-always purchase, the popup shows a plain Continue button instead of
			// the video options.
			if (PlayerPrefs.GetInt (GameEnums.UnlockAllresumes) == 1) {
				LevelFailScript.mee.SetWatchVideoBtns ();
			}

			// Freezes the car by making its body kinematic until a continue releases it.
			GameObject.Find ("PlayerCar").GetComponent<Rigidbody> ().isKinematic = true;
		}
	}

	/// <summary>
	/// Pays 500 coins only for a finished video in Playarea after a level complete. On the fail
	/// screen the video plays but pays nothing.
	/// </summary>
	public void VideoForCash()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
            Advertisement.Show ("rewardedVideo", new ShowOptions () {
				resultCallback = (ShowResult result) => {
					Debug.Log ("UnityAdsss=" + result.ToString ());
					if (result.ToString () == "Finished" && Application.loadedLevelName == "Playarea" ) 
					{
						if (islc) {
							PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + 500);
							gameConfigs.mee.jarToast ("Congratulations! 500 Cash added succesfully.");
						}
					}

				}
			});
		} else {
			if (gameConfigs.mee)
				gameConfigs.mee.jarToast ("Video is getting ready, please wait");
		}
	}

	/// <summary>
	/// function for camera button
	/// </summary>
	public void CameraButtonClicked()
	{
		// The first press targets the DriverCam-tagged object and shows the cockpit. The second
		// press returns to PlayerFollow and resets the count.
		CamCount++;
		if (CamCount == 1) {
			RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag ("DriverCam");
			RCC_Camera.mee.SetPlayerCar (RCC_Camera.mee.Target);

			Cockpit.SetActive (true);

		}
		if (CamCount == 2) {
			RCC_Camera.mee.Target = GameObject.FindGameObjectWithTag ("PlayerFollow");
			RCC_Camera.mee.SetPlayerCar (RCC_Camera.mee.Target);

			Cockpit.SetActive (false);
			CamCount = 0;
		}
	}
}

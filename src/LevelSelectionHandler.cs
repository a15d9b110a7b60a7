/*
 * Drives the level-selection screen. On Start it shows the level page, enables one button per
 * unlocked level from the PlayerPrefs count, and scrolls the list. It also shows the coin total
 * and mutes or unmutes the main camera's audio from the sound setting. Button handlers switch
 * between the level, car-selection and store pages or load the menu scene, and a level click
 * records the chosen level in a static field. A finished rewarded video adds 500 coins to
 * PlayerPrefs and refreshes the coin labels on both this page and the car-selection page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionHandler: MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so other scripts can reach this instance through it only after this
	/// component has woken.
	/// </summary>
	public static LevelSelectionHandler mee;
	public GameObject LevelSelectionPage , CarSelectionPage , StorePage;
	public GameObject[] Levels;
	public GameObject[] DummyLevelICons;
	public static int LevelToLoad;
	public GameObject levelsContent , TotalCoinsText;
	public int storeVal;
	public GameObject UnlockAllLevelsBtn;
	public int[] LevelsXVal;
	public int TotalLevelNo = 10;
	int UnlockedLevelCount;
	int levelCount;
	void Awake()
	{
		mee = this;
	}
	void Start(){
		Time.timeScale = 1;
		LevelSelectionPage.SetActive (true);
		CarSelectionPage.SetActive (false);
		levelsContent.SetActive (false);
		// LevelLockCheck reactivates levelsContent, undoing the hide done just above before the
		// list is positioned.
		LevelLockCheck ();
		SetLevelPositions ();
		TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {
			UnlockAllLevelsBtn.SetActive (false);
		}

		// A stored value of 1 means sound is off; any other value, including 0 when the key was
		// never set, leaves audio on.
		if (PlayerPrefs.GetInt (GameEnums.Sound) == 1) {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = true;
			print ("sound is off now");
		} else {
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = false;
			print ("sound is on");
		}
	}
	public void LevelLockCheck()
	{
		levelsContent.SetActive (true);
		levelCount = PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		for (int i = 0; i < TotalLevelNo; i++) {
			// The first levelCount buttons are enabled; with 3 unlocked, indices 0 to 2 become
			// clickable and their placeholder icons are hidden.
			if (i <= levelCount - 1) {
				Levels [i].GetComponent<Button> ().interactable = true;
				DummyLevelICons [i].SetActive (false);
			} else {
				Levels [i].GetComponent<Button> ().interactable = false;//disables the level button.
			}
		}
	}
	public void OnButtonClick(string BtnName)
	{
		if (BtnName == "BackBtn") {
			SceneManager.LoadScene ("MenuScene");
		}
		if (BtnName == "UnlockAllLevelsBtn") {
			Debug.LogError ("Unlock all levels Button clicked");
		}
		if (BtnName == "MoreGamesBtn") {
			Debug.LogError ("Moregames in levelselection clciked");
		}
		if (BtnName == "GetCoinsBtn") {
		}
		if (BtnName == "FreeGiftBtn") {
			Debug.Log ("Get Free Gift Here");
		}
		if (BtnName == "StoreBtn") {
			Debug.Log ("Open store now from level selection page");
			storeVal = 1;
			LevelSelectionPage.SetActive (false);
			StorePage.SetActive (true);
		}
	}
	public void LevelIconClicked(int LevelNo)
	{
		LevelToLoad = LevelNo;
		LevelSelectionPage.SetActive (false);
		CarSelectionPage.SetActive (true);
		cameraControl.SliderPulled = true;
	}

	void SetLevelPositions()
	{
		int unlockedCount = PlayerPrefs.GetInt (GameEnums.LevelsUnlocked);
		// Only an unlocked count of exactly 4 passes this test, shifting the list to x -950.
		if (unlockedCount > 3 && unlockedCount < 5) {
			levelsContent.transform.localPosition = new Vector3 (-950, levelsContent.transform.localPosition.y,levelsContent.transform.localPosition.z);
		}
	}

	public void VideoForCash()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideo")) {
			var options = new UnityEngine.Advertisements.ShowOptions { resultCallback = result => {
					Debug.Log("UnityAdsss="+result);
					// Coins are granted only for a completed view while this scene is still the
					// loaded one.
					if (result.ToString () == "Finished" && Application.loadedLevelName == "LevelsSelection") {
					PlayerPrefs.SetInt (GameEnums.TotalCoins, PlayerPrefs.GetInt (GameEnums.TotalCoins) + 500);
						TotalCoinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
					CarSelectionHandler._instance.coinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString ();
					gameConfigs.mee.jarToast ("Congratulations! 500 Cash added succesfully.");
				}
				} };
			UnityEngine.Advertisements.Advertisement.Show ("rewardedVideo", options);
		} else
			if(gameConfigs.mee)
			gameConfigs.mee.jarToast ("Video is getting ready, please wait");
	}
}

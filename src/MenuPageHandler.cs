/*
 * Drives the main menu scene. On start it fills in default saved progress, shows the coin total
 * and starts the ads service. It also mutes or unmutes the main camera's audio from the saved
 * sound setting and, after one second, tries a one-time Play Games sign-in. Button clicks arrive
 * as a name string in OnButtonClicked, which swaps the menu and settings panels, starts the
 * level-selection load and toggles sound. The PlusButtonsAPIExample buttons are shown or hidden
 * alongside those swaps, but only while a gameConfigs instance exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MenuPageHandler : MonoBehaviour 
{


    #region Vars

    /// <summary>
    /// Set in Awake, so other scripts and the static AddCoins reach the live menu through it; it
    /// holds the most recently awoken instance.
    /// </summary>
    public static MenuPageHandler mee;
    public GameObject MenuPage,SettingsPage;
    public GameObject SoundONBtn, SoundOFFBtn;
	public GameObject UnlockAllLevelsBtn;
	public GameObject Menu_HeaderGroup,Menu_FooterGroup,Settings_PopupGroup,Settings_FooterGroup;
	[SerializeField] public GameObject TotalCoinsText;
	/// <summary>
	/// Static, so it survives scene reloads within a run: once set, CheckAuthentic never calls
	/// authenticate again until the app restarts.
	/// </summary>
	public static bool checkAuth = false;

    #endregion

    #region Methods

    void Awake()
    {
        mee = this;
    }
	void Start()
    {
        // Runs before the reads below so each key already has a value on first launch.
        SetPlayerPrefs();
        Debug.Log("Total Coins you have is::::" + PlayerPrefs.GetInt(GameEnums.TotalCoins));
        Debug.Log("Cars Unlocked::" + PlayerPrefs.GetString(GameEnums.vehicleBought));
        Debug.Log("Texture Unlocked::" + PlayerPrefs.GetString(GameEnums.unlockTextures1));
        Debug.Log("Levels unlocked in menu i::" + PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
        Debug.Log("Unlock Resumes Always::" + PlayerPrefs.GetInt(GameEnums.UnlockAllresumes));

        // Puts time back to normal speed in case a previous scene changed the time scale.
        Time.timeScale = 1.0f;

        if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) == 1)
        {
        }
        TotalCoinsText.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();

        // Initialize is called only while the ads service is not yet initialized, so coming back
        // to the menu does not start it twice.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }

        // A set gameConfigs.mee gates both the page action and showing the buttons; HideGplus and
        // ShowGplus use the same check.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
            ShowGplus();
        }

        // Invoke finds the method by its name string after one second, so renaming CheckAuthentic
        // quietly stops the sign-in attempt.
        Invoke("CheckAuthentic", 1f);


		// A stored Sound of 1 means muted: SoundOFFBtn is shown and the camera's AudioSource is
		// muted; 0 or a missing key unmutes and shows SoundONBtn.
		if (PlayerPrefs.GetInt (GameEnums.Sound) == 1) {
			SoundONBtn.SetActive (false);
			SoundOFFBtn.SetActive (true);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = true;
		} else {
			SoundONBtn.SetActive (true);
			SoundOFFBtn.SetActive (false);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = false;
		}
	}

    /// <summary>
    /// Showing achievements
    /// </summary>
    public void ShowAchievements()
    {
            GSConfig.ShowAchievements();
    }

    /// <summary>
    /// Showing gpgs leaderboards
    /// </summary> 
    /// 

    public void ShowLeaderBoard()
    {
            GSConfig.ShowLeaderBoard();
    }

    /// <summary>
    /// Check authentica
    /// </summary>
    void CheckAuthentic()
    {
        // Authenticates only when not yet tried this run and not already signed in; the flag is
        // set only when authenticate is called, so a player already signed in is checked again on
        // the next menu load.
        if (!checkAuth)
        {
            if (!Prime31.PlayGameServices.isSignedIn())
            {
                Prime31.PlayGameServices.authenticate();
                checkAuth = true;
            }
        }
    }

    public void HideGplus()
    {
        if (gameConfigs.mee)
        {
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }

    public void ShowGplus()
    {
        if (gameConfigs.mee)
        {
            PlusButtonsAPIExample.mee.ShoweButtons();
        }
    }
    /// <summary>
    /// On Button click methods
    /// </summary>
    /// <param name="BtnName"></param>
    public void OnButtonClicked(string BtnName)
    {
        // Each name is tested by its own if, and a name matching none of them is ignored.
        if (BtnName == "PlayBtn")
        {
            // LoadScene takes effect on the next frame, so the _SceneToLoad value set just after
            // is in place when the loading scene starts.
            SceneManager.LoadScene("LoadingScene");
            GameEnums._SceneToLoad = "LevelsSelection";
            HideGplus();
        }
        if (BtnName == "SettingBtn")
        {
            // Settings and Home swap the two panels in opposite directions and hide or show the
            // plus buttons to match.
            MenuPage.SetActive(false);
            SettingsPage.SetActive(true);
            HideGplus();
       }
        if (BtnName == "MoreGameBtn")
        {
            Debug.LogError("Moregames in menu page clicked");
        }
        if (BtnName == "GiftCoinsBtn")
        {
        }
        if (BtnName == "FreeGiftBtn")
        {
            Debug.Log("Free gift btn clicked");
        }
        if (BtnName == "AchievementBtn")
        {
            Debug.Log("Achievement btn clicked");
        }
        if (BtnName == "LeaderboardBtn")
        {
            Debug.Log("Leaderboard btn clicked");
        }
        if (BtnName == "RateUsBtn")
        {
            Debug.Log("RateNow");
        }
        if (BtnName == "FShareBtn")
        {
        }
        if (BtnName == "GShareBtn")
        {
        }
        if (BtnName == "HomeBtn")
        {
            SettingsPage.SetActive(false);
            MenuPage.SetActive(true);
            ShowGplus();
        }
        if (BtnName == "MoreGamesBtn")
        {
            Debug.LogError("Moregames in settings page clicked");
        }
        if (BtnName == "Settings_ShareBtn")
        {
            Debug.Log("Share btn in settings page clicked");
        }
        if (BtnName == "SoundOnBtn")
        {
			SoundONBtn.SetActive (false);
			SoundOFFBtn.SetActive (true);

			PlayerPrefs.SetInt(GameEnums.Sound, 1);
			// Stores 1 (muted) and inverts the current mute; Start shows this button only while
			// the audio is unmuted, so the inversion mutes it.
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = !GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute;
			print ("snd prefs " + PlayerPrefs.GetInt (GameEnums.Sound));
        }
        if (BtnName == "SoundOFFBtn")
        {
			SoundONBtn.SetActive (true);
			SoundOFFBtn.SetActive (false);
			PlayerPrefs.SetInt(GameEnums.Sound, 0);
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute = !GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<AudioSource> ().mute;
		}
		if (BtnName == "PromocodeBtn")
		{
        }
        if (BtnName == "GsignOutBtn")
        {
        }
    }

	/// <summary>
	/// Sets the player prefs.
	/// </summary>
	void SetPlayerPrefs()
	{
		// Writes a default only for a missing key, so existing progress is never overwritten; a
		// first launch gets 0 coins and LevelsUnlocked of 1.
		if (!PlayerPrefs.HasKey (GameEnums.TotalCoins))
		{
			PlayerPrefs.SetInt (GameEnums.TotalCoins, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.LevelsUnlocked)) {
			PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 1);
		}
		if (!PlayerPrefs.HasKey (GameEnums.vehicleBought)) {
			// StoreHandler treats "11111" in vehicleBought as every vehicle bought; each
			// unlockTextures key also starts at "10000" in the same five-character form.
			PlayerPrefs.SetString (GameEnums.vehicleBought, "10000");
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllLevelsPopup)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllLevelsPopup, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllCarsPopup)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllCarsPopup, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.UnlockAllresumes)) {
			PlayerPrefs.SetInt (GameEnums.UnlockAllresumes, 0);
		}

		if (!PlayerPrefs.HasKey(GameEnums.unlockTextures1))
		{
			PlayerPrefs.SetString (GameEnums.unlockTextures1, "10000");
		}
		if (!PlayerPrefs.HasKey(GameEnums.unlockTextures2))
		{
			PlayerPrefs.SetString (GameEnums.unlockTextures2, "10000");
		}
		if (!PlayerPrefs.HasKey(GameEnums.unlockTextures3))
		{
			PlayerPrefs.SetString (GameEnums.unlockTextures3, "10000");
		}
		if (!PlayerPrefs.HasKey(GameEnums.unlockTextures4))
		{
			PlayerPrefs.SetString (GameEnums.unlockTextures4, "10000");
		}
		if (!PlayerPrefs.HasKey(GameEnums.unlockTextures5))
		{
			PlayerPrefs.SetString (GameEnums.unlockTextures5, "10000");
		}
	}

	public void UpdateMenuCoins()
	{
		// Redraws the label from the stored total, not from a passed value.
		TotalCoinsText.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();
	}
	public static void AddCoins(int amount)
	{
		// Adds to the stored total, then redraws: 120 stored plus AddCoins(50) stores and shows
		// 170. No floor is applied, so a negative amount can leave the total below zero.
		PlayerPrefs.SetInt(GameEnums.TotalCoins,PlayerPrefs.GetInt(GameEnums.TotalCoins)+amount);
		mee.UpdateMenuCoins();
	}


	#endregion
}

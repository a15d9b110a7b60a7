/*
 * Runs the store page. It shows the coin total and hides the unlock buttons for purchases already
 * recorded in saved prefs. Back returns to whichever page opened the store, and the purchase
 * success methods write unlocks to prefs and refresh the level and car selection handlers.
 */
using UnityEngine;

public class StoreHandler : MonoBehaviour 
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this object's Start has run.
    /// </summary>
    public static StoreHandler mee;
	public GameObject NoadsBtn, UnlockLevelsBtn, UnlockcarsBtn, UnlockAllBtn;
	public GameObject CarselectionPage,StorePage,LevelSelectionPage;
	public GameObject TotalCoinsText;
	void Start()
    {
        mee = this;
        TotalCoinsText.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt(GameEnums.TotalCoins).ToString();

		// 10 is the value UnlockAllLevelsSuccessEvent writes, so after a full level unlock this
		// button is hidden.
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10) {

			UnlockLevelsBtn.SetActive (false);
		}

		if (PlayerPrefs.GetString (GameEnums.vehicleBought) == "11111") {

		}
		// With levels at 10 and vehicleBought at "11111", all three unlock buttons are hidden.
		if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) == 10 && PlayerPrefs.GetString (GameEnums.vehicleBought) == "11111") {
			UnlockLevelsBtn.SetActive (false);
			UnlockcarsBtn.SetActive (false);
			UnlockAllBtn.SetActive (false);
		}
	}

    public void OnButtonClick(string BtnName)
    {
		if (BtnName == "BackBtn") 
		{
			// storeVal records which page opened the store: 1 returns to level selection, 2 to car
			// selection, and any other value leaves the store open.
			if (LevelSelectionHandler.mee.storeVal == 1) 
			{
				StorePage.SetActive (false);
				LevelSelectionPage.SetActive (true);
			}
			if (LevelSelectionHandler.mee.storeVal == 2) 
			{
				StorePage.SetActive (false);
				CarselectionPage.SetActive (true);
			}
		}
		if (BtnName == "MoreGamesBtn")
		{
            Debug.LogError("More games btn is clicked");
        }
		if (BtnName == "NoadsBtn")
		{
            Debug.Log("Noads btn clicked");
		}
		if (BtnName == "UnlockLevelsBtn")
		{
            Debug.Log("Unlock all levels btn clicked");
        }
		if(BtnName == "UnlockCarsBtn")
		{
            Debug.Log("Unlock all cars btn clicked");
        }
		if ( BtnName == "UnlockAllBtn")
		{
            Debug.Log("Unlock all btn clicked");
        }
		if (BtnName == "GetCoinsBtn")
		{
        }
		if (BtnName == "FreeGiftBtn")
		{
        }
	}
	/// <summary>
	/// In-app billing called Methods
	/// </summary>
	public void UnlockAllLevelsSuccessEvent()
	{
		// Prefs are written first, then the level page re-checks its locks and hides its own
		// unlock button.
		PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 10);
		UnlockLevelsBtn.SetActive (false);
		LevelSelectionHandler.mee.LevelLockCheck ();
		LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive (false);
	}
	public void UnlockAllCarsSuccessEvent()
	{
		PlayerPrefs.SetString(GameEnums.vehicleBought,"11111");
		UnlockcarsBtn.SetActive (false);
		CarSelectionHandler._instance.CheckCarPurchase ();
		CarSelectionHandler._instance.unlockAllCarsBtn.SetActive (false);
	}
	public void UnlockAllSuccessEvent()
	{
		// Combines both single unlocks with the same pref values and refresh calls, and also hides
		// UnlockAllBtn.
		PlayerPrefs.SetString(GameEnums.vehicleBought,"11111");
		PlayerPrefs.SetInt (GameEnums.LevelsUnlocked, 10);
		LevelSelectionHandler.mee.LevelLockCheck ();
		CarSelectionHandler._instance.CheckCarPurchase ();
		CarSelectionHandler._instance.unlockAllCarsBtn.SetActive (false);
		LevelSelectionHandler.mee.UnlockAllLevelsBtn.SetActive (false);

		UnlockcarsBtn.SetActive (false);
		UnlockLevelsBtn.SetActive (false);
		UnlockAllBtn.SetActive (false);
	}
}

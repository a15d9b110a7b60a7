using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Truck selection page. It shows the coins and a lock on each truck not bought yet, and leaves
/// for the play area or the store.
/// </summary>
public class CarSelectionHandler : MonoBehaviour {
	public static CarSelectionHandler _instance;
	public static int carIndex;
	public static int Tex1_Index, Tex2_Index, Tex3_Index, Tex4_Index, Tex5_Index;
	public GameObject CarSelectionPage, StorePage;
	public GameObject[] LockIcons;
	public GameObject unlockAllCarsBtn, coinsText;
	void Awake()
	{
		_instance = this;
	}
	void Start () {
		coinsText.GetComponent<Text> ().text = PlayerPrefs.GetInt (GameEnums.TotalCoins).ToString();
		CheckCarPurchase ();
	}
	/// <summary>
	/// One character of the bought string a truck: '0' shows its lock icon, any other hides it.
	/// </summary>
	public void CheckCarPurchase()
	{
		string bought = PlayerPrefs.GetString (GameEnums.vehicleBought);
		for (int i = 0; i < LockIcons.Length; i++) {
			LockIcons [i].SetActive (bought [i] == '0');
		}
	}
	/// <summary>
	/// Picks the truck to drive, 1-based like LevelIconClicked; a truck not bought is not picked.
	/// </summary>
	public void CarIconClicked(int CarNo)
	{
		if (PlayerPrefs.GetString (GameEnums.vehicleBought) [CarNo - 1] != '0') {
			carIndex = CarNo - 1;
		}
	}
	public void OnButtonClick(string BtnName)
	{
		if (BtnName == "PlayBtn") {
			SceneManager.LoadScene ("LoadingScene");
			GameEnums._SceneToLoad = "Playarea";
		}
		if (BtnName == "StoreBtn") {
			Debug.Log ("Open store now from car selection page");
			LevelSelectionHandler.mee.storeVal = 2;
			CarSelectionPage.SetActive (false);
			StorePage.SetActive (true);
		}
	}
}

/*
 * Sits on a collider. When an object tagged Goods hits it, the continue popup opens, the Goods
 * object is destroyed and GameManager freezes time 0.35 s later. SetWatchVideoBtns swaps the
 * popup's video buttons for Continue.
 */
using UnityEngine;
using UnityEngine.Advertisements;


/// <summary>
/// on collison with the goods,
/// watch video popup is enabled.
/// </summary>
public class LevelFailScript : MonoBehaviour {

	public static LevelFailScript mee;



	void Awake()
	{
		mee = this;
	}
	void Start () {
		
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Goods") {
			Debug.Log ("Watch video to continue set active");
			GameManager.mee.WatchVideoPopup.SetActive (true);
			Destroy (GameObject.Find ("Goods"));
			GameManager.mee.Invoke ("StopTime", 0.35f);
		}
	}
	public void SetWatchVideoBtns()
	{
		GameManager.mee.WatchVideoBtn.SetActive (false);
		GameManager.mee.UnlockResumesAlwaysBTn.SetActive (false);
		GameManager.mee.ContinueBtn.SetActive (true);
	}

}

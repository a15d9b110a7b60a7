// Stand-in for the Realistic Car Controller asset (vehicle physics and camera rendering not
// rebuilt): the car controller with what this game added to it, and the follow camera.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public static RCC_CarControllerV3 mee;
	public bool IsLevelCompleted;
	public bool isCheckpointHit;
	public GameObject RespawnPoint;

	void Awake()
	{
		mee = this;
	}

	/// <summary>A "Checkpoint" becomes the respawn point; the "Finish" completes the level.</summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Checkpoint") {
			isCheckpointHit = true;
			RespawnPoint = col.gameObject;
		}
		if (col.gameObject.tag == "Finish") {
			IsLevelCompleted = true;
			GameManager.mee.LoadLevelComplete ();
		}
	}
}

public class RCC_Camera : MonoBehaviour
{
	public static RCC_Camera mee;
	public GameObject Target;
	public float TPSDistance;
	public float TPSHeight;

	void Awake()
	{
		mee = this;
	}

	/// <summary>Follows the object, with the RCC_CameraConfig of it or of the truck it belongs to.</summary>
	public void SetPlayerCar(GameObject player)
	{
		Target = player;
		for (Transform t = player.transform; t; t = t.parent) {
			RCC_CameraConfig config = t.GetComponent<RCC_CameraConfig> ();
			if (config) {
				config.SetCameraSettings ();
				break;
			}
		}
	}
}

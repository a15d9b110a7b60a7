/*
 * Counts checkpoints the truck passes: each Checkpoint-tagged trigger sets GameManager's flag,
 * raises its count, then is disabled.
 */
using UnityEngine;

public class TruckCpTrigger : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Checkpoint") 
		{
			GameManager.fromCheckPoint = true;
			GameManager.checkPointCount++;

			// Disabling the parent also disables the checkpoint collider, so each checkpoint
			// counts only once.
			col.gameObject.transform.parent.gameObject.SetActive (false);
			Debug.Log ("check point num "+GameManager.checkPointCount);
		}
	}
}

/*
 * Treats touching a Ground-tagged collider as a failure and calls GameManager's video popup each
 * time it happens.
 */
using UnityEngine;

public class TruckLfTrigger : MonoBehaviour 
{
	bool isFailed;
	// Use this for initialization
	void Start () 
	{
		isFailed = false;
	}
	

	void OnTriggerEnter(Collider col)
	{
        if (col.gameObject.tag == "Ground")
        {
			isFailed = true;

			if (isFailed) 
			{
				GameManager.mee.CallVideoPopUp ();
				isFailed = false;
			}
		}
	}

}

using UnityEngine;

public class CheckPointManager : MonoBehaviour {
	/// <summary>
	/// Assigned in the Inspector; this class only holds the list.
	/// </summary>
	public GameObject[] checkPoints;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

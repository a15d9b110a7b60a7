// Stand-in for the Facebook sharing plug-in (not rebuilt): sharing is logged.
using UnityEngine;

public class FBMainMenu
{
	public static FBMainMenu Instance = new FBMainMenu ();

	public void ShareLevelCompleteNormal()
	{
		Debug.Log ("Shared the level complete");
	}
}

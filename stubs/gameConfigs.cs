// Stand-in for the publisher's ad and configuration service (not rebuilt): the ad actions and the
// toasts are logged; the tester event is raised by the host.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU";
	public static string INGAME_page = "INGAME";
	public static string LEVELFAIL_page = "LEVELFAIL";
	public static string NoAdsDone = "NoAdsDone";

	void Awake()
	{
		mee = this;
	}

	public void runActions(string page, int n)
	{
		Debug.Log ("Ad action " + page + " " + n);
	}

	public void jarToast(string text)
	{
		Debug.Log ("Toast: " + text);
	}
}

public class GameConfigs2015
{
	public delegate void TesterIam(bool iam);
	public static TesterIam TesterEventIm;
}

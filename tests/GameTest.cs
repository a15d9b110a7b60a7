using System;
using System.IO;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new install: the engine, the saved prefs and the game's static state
/// are reset, and the game's log is kept.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	static GameTest()
	{
		Scenes.Register();
	}

	protected GameTest()
	{
		Host.Reset();
		PlayGameServices.signOut();
		MenuPageHandler.checkAuth = false;
		LevelSelectionHandler.LevelToLoad = 1;
		CarSelectionHandler.carIndex = 0;
		Scenes.isTesting = false;
		InAppPurchaseManager.storeProducts = null;
		OneSignal.tags.Clear();
		GameManager.fromCheckPoint = false;
		GameManager.checkPointCount = 0;
		GameManager.adType = 0;
		Console.SetOut(log);
	}

	protected static void Load(string scene, float seconds = 0.1f)
	{
		SceneManager.LoadScene(scene);
		Host.Run(seconds);
	}

	/// <summary>Through the menu first, which seeds the saved defaults as on a real start.</summary>
	protected static void FromMenu(string scene)
	{
		Load("MenuScene");
		Load(scene);
	}

	/// <summary>Into the play area and past its intro cameras, with the timer running.</summary>
	protected static GameManager Drive(int level = 1)
	{
		LevelSelectionHandler.LevelToLoad = level;
		Load("Playarea", 3.1f);
		return GameManager.mee;
	}

	/// <summary>The truck enters the trigger.</summary>
	protected static void Hit(GameObject trigger) => GameObject.Find("PlayerCar").SendMessage("OnTriggerEnter", trigger.GetComponent<Collider>());

	protected static GameObject CheckPoint(int i) => UnityEngine.Object.FindObjectOfType<CheckPointManager>().checkPoints[i];

	protected static string Text(GameObject g) => g.GetComponent<Text>().text;
	protected static Texture TruckPaint => GameObject.FindGameObjectWithTag("CarTexture").GetComponent<MeshRenderer>().material.mainTexture;
	protected static AudioSource CameraSound => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
}

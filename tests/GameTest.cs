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

	protected static string Text(GameObject g) => g.GetComponent<Text>().text;
	protected static AudioSource CameraSound => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>();
}

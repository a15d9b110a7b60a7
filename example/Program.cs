// The start: plays the engine's part. It opens the menu, presses Play, picks level 1 and presses
// Play on the truck page; the game's own log is the output.
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MenuScene");
Host.Run(1.5f);
MenuPageHandler.mee.OnButtonClicked("PlayBtn");
Host.Run(0.1f);
Debug.Log("Scene: " + Application.loadedLevelName);
LevelSelectionHandler.mee.LevelIconClicked(1);
CarSelectionHandler._instance.OnButtonClick("PlayBtn");
Host.Run(0.1f);
Debug.Log("Scene: " + Application.loadedLevelName);

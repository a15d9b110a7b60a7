// The start: plays the engine's part. It opens the menu, presses Play, picks level 1 and truck 1,
// presses Play on the truck page, drives level 1 through a checkpoint to the finish, and presses Next;
// the game's own log is the output.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("MenuScene");
Host.Run(1.5f);
MenuPageHandler.mee.OnButtonClicked("PlayBtn");
Host.Run(0.1f);
Debug.Log("Scene: " + Application.loadedLevelName);
LevelSelectionHandler.mee.LevelIconClicked(1);
CarSelectionHandler._instance.CarIconClicked(1);
CarSelectionHandler._instance.OnButtonClick("PlayBtn");
Host.Run(0.1f);
Debug.Log("Scene: " + Application.loadedLevelName);

Host.Run(3.5f);
var truck = GameObject.Find("PlayerCar");
truck.SendMessage("OnTriggerEnter", Object.FindObjectOfType<CheckPointManager>().checkPoints[1].GetComponent<Collider>());
Host.Run(1);
truck.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Finish").GetComponent<Collider>());
Host.Run(1.5f);
Debug.Log("Coins: " + PlayerPrefs.GetInt(GameEnums.TotalCoins) + ", levels unlocked: " + PlayerPrefs.GetInt(GameEnums.LevelsUnlocked));
GameManager.mee.ButtonClickEvents("NextBtn");
Host.Run(0.1f);
Debug.Log("Scene: " + Application.loadedLevelName + ", level 2 open: " + LevelSelectionHandler.mee.Levels[1].GetComponent<Button>().interactable);

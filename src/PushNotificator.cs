/*
 * Sets up OneSignal push notifications and reacts to their payloads. Start initializes the SDK
 * with HandleNotification as the callback and hooks imtester to a tester event, which sends a
 * device tag. When a notification carries additional data and the app is not active, a "coins"
 * entry is added to the saved coin total. A "train" entry sets one digit of the saved vehicle
 * string to '1'. ShowLocalNotification calls ShowWeeklyNotification five times, and each call
 * picks a random message index and advances a counter persisted in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PushNotificator : MonoBehaviour {

  public static string PushTag = string.Empty;

  /// <summary>
  /// Copied from PlayerPrefs when the key exists, then incremented and saved back, so the count
  /// survives restarts.
  /// </summary>
  static int wklyNotificationID;
  private string notificationText = "Pushwoosh is not initialized";
  static OneSignal.NotificationReceived cm;

  static string localNotifText = "Lives full - Come back to Pastry Mania..!";
  static string[] localNotifList = new string[]{"Yummy, Tasty, Delicious Pastries awaits you!", "Come back to Pastry Mania and play the next level!",
  "We miss you @ Pastry Mania", "Get ready to conquer Pastry World! Play Now!"};

  // Use this for initialization
  void Start () {


    // Vibration and in-app alerts are turned off right after init.
    OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
    OneSignal.EnableVibrate(false);
    OneSignal.EnableInAppAlertNotification(false);


    GameConfigs2015.TesterEventIm += new GameConfigs2015.TesterIam(imtester);

  }

  void OnDestroy () {
    // A new delegate for the same instance method compares equal, so this removes the handler
    // added in Start.
    GameConfigs2015.TesterEventIm -= new GameConfigs2015.TesterIam(imtester);
  }

  void imtester(bool iam)
  {
    // The tag value is "1" for true and "0" for false.
    if(iam)
    {
      Debug.Log("I'm tester..");
      setPushTag("testertimuz","1");
    }
    else
    {
      Debug.Log("I'm Not tester..");
      setPushTag("testertimuz","0");
    }
  }


  private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
    MonoBehaviour.print("GameControllerExample:HandleNotification:message" + message);

    // Payload rewards apply only when data is present and isActive is false; every other case is
    // just logged.
    if (additionalData != null && !isActive) {

	// coins add

	if(additionalData.ContainsKey("coins")){
		string str_coin = additionalData["coins"].ToString();
		// int.Parse throws a FormatException if the value is not a whole number.
		int coinFrmPush = int.Parse(str_coin);
		int currCoin = PlayerPrefs.GetInt(GameEnums.TotalCoins);
		         currCoin = currCoin + coinFrmPush;
		PlayerPrefs.SetInt(GameEnums.TotalCoins, currCoin);
		gameConfigs.mee.jarToast(additionalData["coins"].ToString() + " Coins added successfully..");
	}

	// for nammai trains unclok.
	if(additionalData.ContainsKey("train")){
		string trainNo = additionalData["train"].ToString();
		int trainNum = int.Parse(trainNo);
		string trainsU = PlayerPrefs.GetString(GameEnums.vehicleBought, "1000000000");

		// Remove and then Insert replaces one character. With the default "1000000000" and train
		// 3, the result is "1001000000". An index at or beyond the string length throws
		// ArgumentOutOfRangeException.
		string tempTrainsU = trainsU.Remove(trainNum, 1);
		string trainSUnlockedStringNew  = tempTrainsU.Insert(trainNum, "1");
		PlayerPrefs.SetString(GameEnums.vehicleBought, trainSUnlockedStringNew);
		
		// check
		string savedTrainsU = PlayerPrefs.GetString(GameEnums.vehicleBought);
		Debug.Log("trains push data " + savedTrainsU);
	}



    }else{

    Debug.Log("Push Opened=additiondataw=" + additionalData + " isActive=" + isActive);
    }
  }


  public static void setPushTag(string key,string value){

    OneSignal.SendTag(key, value);
  }


  public static void ShowLocalNotification(int seconds)
  {
    ClearLocalNotifications();
    // Runs for i from 1 to 5, giving offsets of 259200, 518400, 777600, 1036800 and 1296000
    // seconds.
    for (int i = 1; i < 6; i++)
    {
      ShowWeeklyNotification(i*3*24*60*60);// weekly - 3 days     
    }  
  }


 public static void ClearLocalNotifications()
  {
  }


  public static void ShowWeeklyNotification(int seconds)
  {
    // The integer Range excludes its upper bound, so the index is between 0 and 3.
    int rnd = UnityEngine.Random.Range(0, localNotifList.Length);
    Debug.Log("----wklyNotification rnd::" + rnd);

    if (PlayerPrefs.HasKey("wklyNotificationID"))
    {
      wklyNotificationID = PlayerPrefs.GetInt("wklyNotificationID");
    }

    PlayerPrefs.SetInt("wklyNotificationID", ++wklyNotificationID);
  }


}

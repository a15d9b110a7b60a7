/*
 * Holds static string fields for coins, unlocked levels and cars, unlock popups, sound, five
 * texture unlocks, the scene to load, the tutorial and share-to-unlock.
 */
using UnityEngine;

public class GameEnums : MonoBehaviour
{
		public static string TotalCoins = "TotalCoins";
		public static string LevelsUnlocked = "UnlockedLevels";
		/// <summary>
		/// The field name and its string differ, so a search for the string's text must look at the
		/// value.
		/// </summary>
		public static string vehicleBought    = "CarsUnlocked";

		public static string UnlockAllresumes    = "UnlockAllResumes";
		public static string UnlockAllLevelsPopup    = "UnlockAllLevelspopup";
		public static string UnlockAllCarsPopup    = "UnlockAllCarsPopup";

		public static string Sound    = "Sound";
		public static string unlockTextures1    = "UnlockTexture1";
		public static string unlockTextures2    = "UnlockTexture2";
		public static string unlockTextures3    = "UnlockTexture3";
		public static string unlockTextures4    = "UnlockTexture4";
		public static string unlockTextures5    = "UnlockTexture5";

		public static string _SceneToLoad    = "SceneToLoad";
		public static string Tutorial    = "Tutorial";
		public static string ShareToUnlock    = "ShareToUnlock";
}

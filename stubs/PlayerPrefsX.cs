// Small replacement for the PlayerPrefsX helper: keeps a string array in PlayerPrefs under the key.
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetStringArray(string key, string[] stringArray)
	{
		PlayerPrefs.SetString (key, string.Join ("\n", stringArray));
		return true;
	}
}

// Stand-ins for Prime31's Play Games sign-in and leaderboard, the game's Play Games configuration
// (its ids are not known) and the Google+ button overlay: a sign-in service, not rebuilt.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class PlayGameServices
	{
		static bool signedIn;

		/// <summary>The last score submitted to each leaderboard.</summary>
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log ("Signed in to Play Games");
		}

		public static void signOut()
		{
			signedIn = false;
		}

		public static void submitScore(string leaderboardId, long score, string tag)
		{
			scores [leaderboardId] = score;
		}
	}
}

public class GSConfig
{
	public static string LeaderBoardID = "leaderboard";

	public static void CheckAchievments()
	{
		Debug.Log ("Achievements checked");
	}

	/// <summary>Shows when signed in; otherwise asks to sign in.</summary>
	public static void ShowAchievements()
	{
		Show ("achievements");
	}

	public static void ShowLeaderBoard()
	{
		Show ("leaderboard " + LeaderBoardID);
	}

	static void Show(string what)
	{
		if (Prime31.PlayGameServices.isSignedIn ())
			Debug.Log ("Showing " + what);
		else
			Prime31.PlayGameServices.authenticate ();
	}
}

public class PlusButtonsAPIExample
{
	public static PlusButtonsAPIExample mee = new PlusButtonsAPIExample ();

	public void HideButtons()
	{
		Debug.Log ("Google+ buttons hidden");
	}

	public void ShoweButtons()
	{
		Debug.Log ("Google+ buttons shown");
	}
}

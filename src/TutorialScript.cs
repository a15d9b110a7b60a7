using UnityEngine;

/// <summary>
/// The tutorial shown on the first play. ChangeTutorial records it as seen, so GameManager hides
/// it from then on.
/// </summary>
public class TutorialScript : MonoBehaviour {
	public static TutorialScript mee;
	void Awake()
	{
		mee = this;
	}
	public void ChangeTutorial()
	{
		PlayerPrefs.SetInt (GameEnums.Tutorial, 1);
	}
}

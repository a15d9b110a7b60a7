using UnityEngine;

/// <summary>
/// The level page's camera control; a picked level raises SliderPulled.
/// </summary>
public class cameraControl : MonoBehaviour {
	public static bool SliderPulled;
}

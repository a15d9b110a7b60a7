using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LoadingScene's script: loads the scene that the page before named in GameEnums._SceneToLoad.
/// </summary>
public class LoadingSceneHandler : MonoBehaviour {
	void Start () {
		SceneManager.LoadScene (GameEnums._SceneToLoad);
	}
}

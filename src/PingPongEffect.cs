using UnityEngine;

public class PingPongEffect : MonoBehaviour {
	
	void TweenIn()
	{
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.9, "y", 0.9, "time", 0.75));
		// The next tween starts after 0.35 s, before this 0.75 s one ends.
		Invoke ("TweenOut", 0.35f);
	}

	void TweenOut(){
		iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75));
		Invoke ("TweenIn", 0.35f);
	}

	// Use this for initialization
	void Start () {
		TweenIn ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

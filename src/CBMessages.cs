/*
 * A Unity component whose Start and showInterstitial methods do nothing.
 */
using UnityEngine;

 

public class CBMessages : MonoBehaviour {
 
	void Start () {
        
	}
  
     
   
 
 
    public void showInterstitial()
    {
 
    }
     
     
}

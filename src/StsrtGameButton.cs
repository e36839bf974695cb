/*
 * Loads the "main" scene on button release, not on press.
 */
using UnityEngine;

public class StsrtGameButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnPress (bool isPressed) {
	
		if(! isPressed){
			Application.LoadLevel("main");
		}
		
	}
}

/*
 * Releasing the button loads the login scene if gameCenter is set, otherwise the main scene if
 * play is set.
 */
using UnityEngine;

public class Four_Button : MonoBehaviour {

	public bool gameCenter;				
	public bool play;

	void OnPress (bool isPressed) {
		if(!isPressed){

			if (gameCenter)
			{
				if(Application.loadedLevelName == "scoreScene"){
					PlayerPrefs.SetString("callFromScoreBoard", "true");
				}
				Application.LoadLevel("login");
			}

			else if (play)
			Application.LoadLevel("main");		
		}
	}
}

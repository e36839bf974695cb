/*
 * Pauses the audio listener while stored mute is 1 and unpauses it otherwise, both on enable and
 * on request.
 */
using UnityEngine;

public class soundController : MonoBehaviour {
	
	private void OnEnable () {
		
		SndControll();
	}
	
	public void SndControll()
	{
		if(PlayerPrefs.GetInt("mute")==1)
		{
			AudioListener.pause=true;
		}
		else
		{
			AudioListener.pause=false;
		}
	}
	
}

/*
 * Toggles the stored mute value on release and keeps the button and background sprites in step
 * with it: sound-on when mute is 0, sound-off otherwise. After toggling, it asks the sound
 * controller, if one is assigned, to apply the new value.
 */
using UnityEngine;

public class soundButton : MonoBehaviour {
	public UISprite sound_bg;
	public soundController sndController_;
	
	private void OnEnable () {
		
		UIButton btn=GetComponent<UIButton>();
		
		if(PlayerPrefs.GetInt("mute")==0)
		{
			btn.normalSprite="sound-on";
			sound_bg.spriteName="sound-on";
			
		}
		else
		{
			btn.normalSprite="sound-off";
			sound_bg.spriteName="sound-off";
		}
		
	}
	
	private void OnPress(bool isPressed)
	{
    	UIButton btn=GetComponent<UIButton>();
		if(isPressed==false)
		{
			if(PlayerPrefs.GetInt("mute")==0)
			{
				PlayerPrefs.SetInt("mute",1);
				btn.normalSprite="sound-off";
				sound_bg.spriteName="sound-off";
	
			}
			else
			{
				PlayerPrefs.SetInt("mute",0);
				btn.normalSprite="sound-on";
				sound_bg.spriteName="sound-on";
			
			}
			if(sndController_)
			{
				sndController_.SndControll();
			}
		}
	
	}
}

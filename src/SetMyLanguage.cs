/*
 * Sets this object's sprite from the saved language: the English sprite only for exactly
 * "english", otherwise the Farsi one.
 */
using UnityEngine;

public class SetMyLanguage : MonoBehaviour {

	
	
	public string farsiName;
	public string englishName;
	
	public bool default_English;
	
	void Start () {
		
		string language = PlayerPrefs.GetString("language");
		
		if(language == "english") GetComponent<UISprite>().spriteName = englishName;
		else GetComponent<UISprite>().spriteName = farsiName;
		
	}
	

}

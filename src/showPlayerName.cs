using UnityEngine;

public class showPlayerName : MonoBehaviour {
	
	private void OnEnable () {
		
		// An unset key shows an empty label.
		gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetString("playername");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

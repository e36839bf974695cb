using UnityEngine;

public class showPlayerName : MonoBehaviour {
	
	private void OnEnable () {
		
		// An unset key shows an empty label.
		string getName=PlayerPrefs.GetString("playername");
		
		gameObject.GetComponent<UILabel>().text=getName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class webViewTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Empty handler; presses do nothing.
	/// </summary>
	private void OnPress()
	{
	}
}

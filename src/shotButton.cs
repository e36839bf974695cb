/*
 * Pressing the button calls TackArrow on the hunter, and releasing it calls Fire.
 */
using UnityEngine;

public class shotButton : MonoBehaviour {
	public Hunter hunter_;

	void Start()
	{
	}
	
	private void OnPress(bool isPressed)
	{
		if(isPressed==true)
		{
			hunter_.TackArrow();

		}
		else
		{
			hunter_.Fire();
		}

	}
}

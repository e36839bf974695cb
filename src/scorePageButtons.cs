/*
 * On release, the exit flag quits the application; otherwise the returnGame flag loads the login
 * scene.
 */
using UnityEngine;

public class scorePageButtons : MonoBehaviour {
	public bool exit;
	public bool returnGame;
	public accountManager acm_;
	
	private void OnPress(bool isPressed)
	{
		if(isPressed==false)
		{
			if(exit==true)
			{
				Application.Quit();
			}
			else if(returnGame==true)
			{
				Application.LoadLevel("login");
			}
		}
	
	}
}

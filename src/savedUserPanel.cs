/*
 * A button on the saved-user panel whose public flags choose what happens on release: open the
 * login panel, open the register panel, or play as guest. For a guest, it sets the account
 * manager's name and shows the guest panel. In every case it then hides its own parent panel. A
 * guest button also hides itself when enabled if the stored callFromScoreBoard string is exactly
 * "false".
 */
using UnityEngine;

public class savedUserPanel : MonoBehaviour {
	public accountManager acm_;

	public GameObject registerPanel;
	public GameObject loginPanel;
	public GameObject Status_Panel;//status Panel
	public GameObject gust_panel;

	public bool playeAsGust;//click this then play as Gust
	public bool enterAs;//player As (playername)
	public bool anotherAccount;//back to login panel
	public bool backToRegister;//back to register panel

	public string savedUsername;
	public string savedPassword;

	public UILabel savedNameLabel;

	public UISprite registerButtonTextSprite;	
	
	private void OnEnable () {
	
		if(playeAsGust)
		{
			string callFromScoreBoard=PlayerPrefs.GetString("callFromScoreBoard");
			print(callFromScoreBoard+"____");
			if(callFromScoreBoard=="false")
			{
				gameObject.SetActive(false);
			}
		}
	
	}
	
	private void OnPress(bool isPressed)
	{
		if(isPressed==false)
		{
			// The flags are checked in order, so if several are set only the first one acts.
			if(anotherAccount==true)
			{
				loginPanel.SetActive(true);
				transform.parent.gameObject.SetActive(false);
			}
			else if(backToRegister==true)
			{
				registerPanel.SetActive(true);
				transform.parent.gameObject.SetActive(false);
			}
			else if(playeAsGust==true)
			{
				acm_.recivedName="Gust";
				
				gust_panel.SetActive(true);
				transform.parent.gameObject.SetActive(false);
			}
		}
	}
}

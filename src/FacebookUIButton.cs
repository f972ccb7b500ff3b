/*
 * Turns a click on a button into one Facebook-related UI action, chosen by the button's type
 * field. Panel actions go through the FacebookManager singleton. Login, invite and score actions
 * go through the FacebookPlugin singleton. Login results come back through callbacks that update
 * the button's label.
 */
using UnityEngine;


public class FacebookUIButton : MonoBehaviour {

	public UILabel label;
	public enumFacebookUIButton type;

	void OnClick () {

		switch (type)
		{
		case enumFacebookUIButton.CloseMessage:
			FacebookManager.Instance.hideMsg();
			break;
			
		// Loading is hidden too, in case it is still showing over the score panel.
		case enumFacebookUIButton.CloseLeaderboard:
			FacebookManager.Instance.hideLoading();
			FacebookManager.Instance.hideLeaderboard();
			break;
			
		case enumFacebookUIButton.ClosePermission:
			FacebookManager.Instance.hidePermission();
			break;

		// Acts as a toggle: it logs in when not connected, otherwise logs out and resets the label
		// at once.
		case enumFacebookUIButton.Login:

			if(!FacebookPlugin.Instance.isConnected)
			{
				FacebookPlugin.Instance.Login(LoginSuccess,LoginFail);
			}
			else
			{
				FacebookPlugin.Instance.Logout();
				label.text = "Log in";
			}

			break;
		case enumFacebookUIButton.Invite:
			if(FacebookPlugin.Instance.isConnected)
				FacebookPlugin.Instance.inviteFriends(FacebookManager.Instance.AppScore.GetComponent<PanelAppScore>().title,FacebookManager.Instance.AppScore.GetComponent<PanelAppScore>().message,null,null);
			break;

		case enumFacebookUIButton.BtnPermission:
			if(FacebookPlugin.Instance.isConnected)
			{
				FacebookManager.Instance.hidePermission();
				// The panel is hidden first, then the action stored by showPermission runs.
				FacebookManager.Instance.Permission.GetComponent< PanelPermission >().action();
			}
			break;

		case enumFacebookUIButton.showMessage:
			FacebookManager.Instance.showMsg("Mon message ICI");			
			break;

		case enumFacebookUIButton.showScores:
			if(FacebookPlugin.Instance.isConnected)
				FacebookManager.Instance.showLeaderboard("title","message","txt");			
			break;

		case enumFacebookUIButton.showLoading:
			FacebookManager.Instance.showLoading();			
			break;
		default:

			Debug.LogError("Facebook Button : Unknown type");

			break;	
		}
	}

	/// <summary>
	/// On success, the label switches to log out and a confirmation message opens.
	/// </summary>
	void LoginSuccess(string s){

		label.text = "Log out";	
		FacebookManager.Instance.showMsg("You are now connected");		
	}
	void LoginFail(string e){

		label.text = "Log in";	
		
	}




	
	void Start () {

	}

	void Update () {	

  }
	
}

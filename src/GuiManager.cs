/*
 * Draws a two-column grid of test buttons with Unity's immediate-mode GUI, where each button calls
 * one FacebookPlugin action. Update recomputes the button size every frame, and OnGUI places the
 * buttons from running x and y offsets. Only the login, friends, likes and both gift buttons pass
 * handlers, and those handlers just write to the log. The other buttons pass null callbacks or
 * none, so their results are not shown here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuiManager : MonoBehaviour
{
	/// <summary>
	/// Both values use integer division of the screen size. A 1080-pixel-high screen gives a height
	/// of 72, and a 1920-pixel-wide screen gives a width of 1920/2-20 = 940.
	/// </summary>
	private float ButtonHeight = Screen.height/15;
	private float ButtonWidth = Screen.width/2-20;
	
	public GuiManager () { }
	
	void Update() {
		// These are recomputed each frame so the buttons follow any change in screen size.
		ButtonHeight = Screen.height/15;
		ButtonWidth = Screen.width/2-20;	
	}
	
	void OnGUI()
	{
		// Rows start 10 pixels from the top-left corner. Each new row moves down by one button
		// height plus 5 and resets x to 10. The right-hand column sits one button width plus 10 to
		// the right.
		float buttonX = 10;
		float buttonY = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Login")) 
		{
			FacebookPlugin.Instance.Login(LoginSuccess, LoginFail);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Logout"))
		{
			FacebookPlugin.Instance.Logout();
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "TakeScreenshotWithMessage"))
		{
			StartCoroutine(TakeScreenshotAndSend());
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getFriends"))
		{
			FacebookPlugin.Instance.getFriends(GetFriendsSuccess, GetFriendsFail);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;	
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getUserLikes"))
		{
			FacebookPlugin.Instance.getLikes(GetLikesSuccess, GetLikesFail);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "AppRequest"))
		{
			// The request is addressed to the logged-in user's own id, and no result handlers are
			// given.
			FacebookPlugin.Instance.AppRequest("Invitation", "Come and play this game", FacebookPlugin.Instance.UserID);
		}		
		buttonY += ButtonHeight + 5;
		buttonX = 10;		
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getLocation"))
		{
			FacebookPlugin.Instance.getLocation(null, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "submitScore"))
		{
			FacebookPlugin.Instance.submitScore(20, null, null);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;	
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getAllAppScore"))
		{
			FacebookPlugin.Instance.getAllAppScore(null, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getMyProfilePicture"))
		{
			FacebookPlugin.Instance.getPicture(null, null, null);
		}		
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getAllAppRequests"))
		{
			FacebookPlugin.Instance.getAllAppRequests(null, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Facebook Scene"))
		{
			// This switches to the scene named InteractiveConsole, which leaves this GUI.
			Application.LoadLevel("InteractiveConsole");
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getAllAppAchievements"))
		{	
			FacebookPlugin.Instance.getAllAppAchievements();
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "UnlockAchievement"))
		{	
			string urlAchievementToUnlock = String.Empty; // Url of achievement previously added from your developer page
			FacebookPlugin.Instance.unlockAchievement(urlAchievementToUnlock, null, null);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getDeepLink"))
		{	
			FacebookPlugin.Instance.getDeepLink(null, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "inviteFriends"))
		{	
			// Invites friends with a fixed title and message and no handlers.
			FacebookPlugin.Instance.inviteFriends("Title","Message", null, null);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "getQuery"))
		{
			string query = "/me";
			FacebookPlugin.Instance.getQuery(query, null, null);
		}
		// The getQuery row holds a single button, so the next row starts right after it.
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "postQuery"))
		{
			string path = String.Empty;
			// Two sample form fields are posted together with an empty path.
			Dictionary<String, String> formData = new Dictionary<string, string>();
			formData.Add("field1", "value1");
			formData.Add("field2", "value2");
			FacebookPlugin.Instance.postQuery(path, formData, null, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "AppRequest"))
		{
			// This button makes the same call as the earlier AppRequest button.
			FacebookPlugin.Instance.AppRequest("Invitation", "Come and play this game", FacebookPlugin.Instance.UserID);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "AskFor"))
		{
			// The request is tagged by AskGift, so the Get Asked Gifts button can list it later.
			FacebookPlugin.Instance.AskGift("Demande", "Please, send me a life", "YOUR_OBJECT_ID", null, null);
		}
		buttonX += ButtonWidth + 10;
		
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Send Object"))
		{
			FacebookPlugin.Instance.SendGift("Sent", "I give you a little present", "YOUR_OBJECT_ID", null, null);
		}
		buttonY += ButtonHeight + 5;
		buttonX = 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Get Gifts"))
		{
			// GetGiftsSuccess serves both gift buttons. Its four string arrays match the success
			// delegate of GetAskGifts.
			FacebookPlugin.Instance.GetGifts(GetGiftsSuccess, null);
		}
		buttonX += ButtonWidth + 10;
		if (GUI.Button (new Rect (buttonX,buttonY, ButtonWidth, ButtonHeight), "Get Asked Gifts"))
		{
			FacebookPlugin.Instance.GetAskGifts(GetGiftsSuccess, null);
		}
	}

	/// <summary>
	/// The login handlers only log. Success and failure use the same "login : " prefix.
	/// </summary>
	void LoginSuccess(string s)
	{
		Debug.Log ("login : " + s);
	}
	
	void LoginFail(string e)
	{
		Debug.Log ("login : " + e);
	}
	
	/// <summary>
	/// The engine writes the capture at the end of the frame, so the send waits for that frame
	/// to end and one more frame before it reads the file.
	/// </summary>
	IEnumerator TakeScreenshotAndSend()
	{
		FacebookPlugin.Instance.TakeScreenshot("test.png");
		yield return new WaitForEndOfFrame();
		yield return null;
		// The handlers are null, so the outcome of the send is not logged.
		FacebookPlugin.Instance.SendScreenshot("My message", null, null);
	}

	void GetFriendsSuccess(string[] ids, string[] names)
	{
		Debug.Log("GetFriend");
		// Names are read with the same index as ids, which relies on GetFriends building both
		// arrays at the same length.
		for (int i = 0; i < ids.Length; i++) {
			Debug.Log("[id : " + ids[i] + ", name : " + names[i]+ "]");
		}
	}
	
	void GetFriendsFail(string e)
	{
		Debug.Log("GetFriends : " + e);
	} 

	void GetLikesSuccess(string[] a, string[] b, string[] c, string[] d)
	{
		Debug.Log("getLikes");
		// The loop runs over the length of the first array and reads the other three at the same
		// index.
		for (int j = 0; j < a.Length; j++) {
			Debug.Log("[a : " + a[j] + ", b : " + b[j] + ", c : " + c[j] + ", d : " + d[j] + "]");
		}
	}

	void GetLikesFail(string e)
	{
		Debug.Log("GetLike : " + e);
	}
	
	void GetGiftsSuccess(string[] ids, string[] objectID, string[] fromId, string[] fromName)
	{
		// Using != instead of < stops at the same point, because i starts at 0 and rises by one
		// each pass.
		for(int i = 0; i != ids.Length ; i++)
		{
			Debug.Log("[ ids : " + ids[i] + " | objectID : " + objectID[i] + " | fromId : " + fromId[i] + " | fromName : " + fromName[i] + "]");
		}
	}
	
}

/*
 * Routes a touch on a home-screen button to one action, chosen by the inspector-set buttonType.
 * Depending on the type, it switches HomeManager panels, or stores player names and the next scene
 * in GlobalVariables and then loads the Loading scene. Other types call PluginScript for sharing,
 * store pages, achievements and tracking. Every scene change here goes through Loading, which
 * reads GlobalVariables.currentLoadingScene, so that field has to be set before
 * Application.LoadLevel("Loading") is called.
 */
using UnityEngine;
using System;
using AndroidPlugin;

public class HomeButton : MonoBehaviour
{
	
	

	// Says what kind of button it is
	public enumButtonType buttonType;

	/// <summary>
	/// Replaces the %2s marker of the localized Share text in the HomeShare case.
	/// </summary>
	string googlStr = "http://goo.gl/5Vrkon";
	/// <summary>
	/// Passed as the last argument of PluginScript.share in the HomeShare case.
	/// </summary>
	string miniSite = "http://m.studio.example/BowlingXMas/";
	
	/// <summary>
	/// Every value except None has a case in OnClick; None falls to default and does nothing.
	/// </summary>
	public enum enumButtonType
	{
		None,
		Play,
		MoreGames,
		Player1,
		Player2,
		Player3,
		Player4,
		StartGame,
		SelectBallDone,
		SelectBallNextPlayer,
		QuitGameYes,
		QuitGameNo,
		Back,
		HighScores,
		Facebook,
		NewsZALRIVIA,
		GameCenter,
		HomeShare,
		OtherGames,
		Bowling3D,
		GameServices
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// This function is called when the user touch a button
	/// </summary>
	void OnClick()
	{
		switch (buttonType)
		{

		case enumButtonType.Play: // Go to the players amount panel
			HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.PlayersAmount);
			PluginScript.Instance.track ("home/Play");
			break;
			
		case enumButtonType.Player1: // 1 Player

			// For ja, ko, zhcn and ru the name-entry panel is skipped: default names P1..Pn are
			// stored and play goes straight to BallSelection. Every other language opens
			// SetPlayerNames instead.
			if (TextManager.GetLang() == "ja" || TextManager.GetLang() == "ko" || TextManager.GetLang() == "zhcn" || TextManager.GetLang () == "ru")
			{
				HomeManager.instance.setMaxPlayers(1);
				// The array length is the player count later scenes see; SelectBallDone loops over
				// it.
				GlobalVariables.Instance().PlayerNames = new string[]{"P1"};
				GlobalVariables.Instance().currentLoadingScene = "BallSelection";
				HomeManager.instance.panelInputPlayers.displayError(false);
				PluginScript.Instance.track ("NameSetted");
				Application.LoadLevel("Loading");
			}
			else
			{
				HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.SetPlayerNames);
				HomeManager.instance.setMaxPlayers(1);
			}
			// Sent on both branches; on the skip path it follows NameSetted.
			PluginScript.Instance.track ("PlayerAmount1");
			break;
			
		case enumButtonType.Player2: // 2 Players

			// Same language check and steps as Player1, with two default names.
			if (TextManager.GetLang() == "ja" || TextManager.GetLang() == "ko" || TextManager.GetLang() == "zhcn" || TextManager.GetLang () == "ru")
			{
				HomeManager.instance.setMaxPlayers(2);
				GlobalVariables.Instance().PlayerNames = new string[]{"P1", "P2"};
				GlobalVariables.Instance().currentLoadingScene = "BallSelection";
				HomeManager.instance.panelInputPlayers.displayError(false);
				PluginScript.Instance.track ("NameSetted");
				Application.LoadLevel("Loading");
			}
			else
			{
				HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.SetPlayerNames);
				HomeManager.instance.setMaxPlayers(2);
			}
			PluginScript.Instance.track ("PlayerAmount2");
			break;
			
		case enumButtonType.Player3: // 3 Players

			// Same pattern as Player1, with three default names.
			if (TextManager.GetLang() == "ja" || TextManager.GetLang() == "ko" || TextManager.GetLang() == "zhcn" || TextManager.GetLang () == "ru")
			{
				HomeManager.instance.setMaxPlayers(3);
				GlobalVariables.Instance().PlayerNames = new string[]{"P1", "P2", "P3"};
				GlobalVariables.Instance().currentLoadingScene = "BallSelection";
				HomeManager.instance.panelInputPlayers.displayError(false);
				PluginScript.Instance.track ("NameSetted");
				Application.LoadLevel("Loading");
			}
			else
			{
				HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.SetPlayerNames);
				HomeManager.instance.setMaxPlayers(3);
			}
			PluginScript.Instance.track ("PlayerAmount3");
			break;
			
		case enumButtonType.Player4: // 4 Players
			
			// Same pattern as Player1, with four default names.
			if (TextManager.GetLang() == "ja" || TextManager.GetLang() == "ko" || TextManager.GetLang() == "zhcn" || TextManager.GetLang () == "ru")
			{
				HomeManager.instance.setMaxPlayers(4);
				GlobalVariables.Instance().PlayerNames = new string[]{"P1", "P2", "P3", "P4"};
				GlobalVariables.Instance().currentLoadingScene = "BallSelection";
				HomeManager.instance.panelInputPlayers.displayError(false);
				PluginScript.Instance.track ("NameSetted");
				Application.LoadLevel("Loading");
			}
			else
			{
				HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.SetPlayerNames);
				HomeManager.instance.setMaxPlayers(4);
			}
			PluginScript.Instance.track ("PlayerAmount4");
			break;

		case enumButtonType.StartGame: // Get the ball selection panel

			// Names are stored and the scene changes only when every name is filled; otherwise the
			// panel's error shows and the player stays on it.
			if(HomeManager.instance.panelInputPlayers.isAllPlayerNamesSet())
			{
				GlobalVariables.Instance().PlayerNames = HomeManager.instance.panelInputPlayers.getPlayerNames();
				GlobalVariables.Instance().currentLoadingScene = "BallSelection";
				HomeManager.instance.panelInputPlayers.displayError(false);
				PluginScript.Instance.track ("NameSetted");
				Application.LoadLevel("Loading");
			}
			else
			{
				HomeManager.instance.panelInputPlayers.displayError(true);
			}

			// Runs whether or not the names were accepted.
			Screen.fullScreen = true;
			break;
			
		case enumButtonType.SelectBallNextPlayer: // Go to the next Player selection (color and ball design)

			// Looks the object up by name on every click; if no GroupBallSelection with a
			// BallSelectionManager exists, this throws a NullReferenceException.
			GameObject.Find("GroupBallSelection").GetComponent<BallSelectionManager>().nextPlayerSelection();
			break;
			
		case enumButtonType.SelectBallDone: // After color and ball design selection, launch the game

			// PlayerMaterials is indexed with PlayerNames indices, so it needs at least as many
			// entries. For example, three names send Player1, Player2 and Player3 events, numbered
			// from i + 1.
			for(int i = 0; i < GlobalVariables.Instance().PlayerNames.Length; i++)
			{
				PluginScript.Instance.track("Player" + (i + 1) + "/BallMaterial/" + GlobalVariables.Instance().PlayerMaterials[i].name);
			}
			
			// Launch the game
			GlobalVariables.Instance().currentLoadingScene = "Bowling003";
			// Loading picks up Bowling003 from the currentLoadingScene set just above.
			Application.LoadLevel("Loading");
			break;

		case enumButtonType.MoreGames: // Show ZALRIVIA wall

			PluginScript.Instance.showMoreGames();
			PluginScript.Instance.track ("ShowMoreGame");
			Common.submitAchievement("com.renrivan.game.Bowling3D.XMas.MoreGames", 100);

			break;

		case enumButtonType.OtherGames: // Show a banner for another own game
			PluginScript.Instance.showOtherGames();
			PluginScript.Instance.track("OtherGames");
			break;


		case enumButtonType.QuitGameNo: // Get back to Home interface 
			
			// hideQuit reopens whichever panel HomeManager last recorded as lastUI.
			HomeManager.instance.hideQuit();
			break;
			
		case enumButtonType.QuitGameYes: // Quit the game
			PluginScript.Instance.track("QuitGameYes");

			// The tracking event is sent before quitting.
			Application.Quit();
			break;
			
		case enumButtonType.Back: // Go back to the previous panel
			HomeManager.instance.Back();
			break;
			
		case enumButtonType.HighScores:			
			HomeManager.instance.displayHighScore();
			PluginScript.Instance.track("HighScores");
			break;
			
		case enumButtonType.Facebook:
			PluginScript.Instance.showFacebook();
			PluginScript.Instance.track("FacebookButton");
			Common.submitAchievement("com.renrivan.game.Bowling3D.XMas.Social", 100);
			break;
			
		case enumButtonType.NewsZALRIVIA:
			Application.OpenURL("http://m.studio.example/redir.aspx?os=android&source=BowlingXMas");
			Common.submitAchievement("com.renrivan.game.Bowling3D.XMas.News", 100);
			break;
			
		case enumButtonType.GameCenter:
			PluginScript.Instance.showLeaderboardAchievements();
			break;

		case enumButtonType.HomeShare:
			string txt = TextManager.GetText("Share");
			// %1s becomes the app name and %2s becomes googlStr; a marker missing from the Share
			// text is simply not replaced.
			txt = txt.Replace("%1s", TextManager.GetText("app_name"));
			txt = txt.Replace("%2s", googlStr);

			// app_name is passed as both the second and the third argument.
			PluginScript.Instance.share(txt, TextManager.GetText("app_name"), TextManager.GetText("app_name"), miniSite);
			PluginScript.Instance.track("Home/Share");
			Common.submitAchievement("com.renrivan.game.Bowling3D.XMas.Share", 100);
			break;

		case enumButtonType.Bowling3D:
			Application.OpenURL("market://details?id=com.renrivan.game.Bowling3D&referrer=utm_source%3DBowlingXMas%26utm_medium%3DBowlingXMasHome%26utm_campaign%3DBowlingXMasHomeButton");
			break;

		case enumButtonType.GameServices:
			HomeManager.instance.switchToCameraRoot(HomeManager.enumCameraRoot.GameServices);
			break;

		// Reached only by None.
		default:break;
		}
	}



}

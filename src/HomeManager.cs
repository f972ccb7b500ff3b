using UnityEngine;
using AndroidPlugin;






/// <summary>
/// Switches between the home panels, remembers the last one for Back and the Escape key, and is
/// reached by other scripts through the static instance.
/// </summary>
public class HomeManager : MonoBehaviour {


	// Boolean to know if the zalrivia panel is open
	public bool zalriviaIsOpen = false;

	// List of interfaces to display
	public enum enumCameraRoot
	{
		Main,					//cameraRootMain
		PlayersAmount,			//cameraRootPlayersAmount
		SetPlayerNames,			//cameraRootSetPlayerNames
		Quit,					//cameraRootQuit	
		HighScores,				//cameraHighscore
		GameServices			//GameServices
	}

	// Access cameraRoots:
	public GameObject UIRootMain;
	public GameObject UIRootPlayersAmount;
	public GameObject UIRootSetPlayerNames;
	public GameObject UIQuit;
	public GameObject UIBackButton;
	public GameObject UIHighScores;
	public GameObject UIGameServices;

	// Access input panel
	public PanelInputPlayers panelInputPlayers;
	/// <summary>
	/// Not read anywhere here; the player count goes to panelInputPlayers through setMaxPlayers.
	/// </summary>
	public int PlayerAmount = 1;

	/// <summary>
	/// Creation of instance
	/// </summary>
	public static HomeManager instance;
	
	// Last camera root activated
	private enumCameraRoot lastUI;


	// Use this for initialization
	void Start () 
	{
		// Only non-Amazon builds sign in to game services, and only on the first launch.
		if(!Core.IsAmazon())
		{
			if(Common.firstLaunch())
			{
				Common.setFirstLaunch();
				PluginScript.Instance.GPGSLogin();
			}
		}

		PluginScript.Instance.track ("home");

		// The first HomeManager keeps the instance; a later one does not set up the panels.
		if(instance == null)
		{
			instance = this;
			
			UIRootMain.SetActiveRecursively(true);
			// The main camera must have a HomeCamera, or GetComponent returns null and this line
			// throws.
			Camera.main.GetComponent<HomeCamera>().setButtons();

			UIRootPlayersAmount.SetActiveRecursively(false);
			UIRootSetPlayerNames.SetActiveRecursively(false);
			UIQuit.SetActiveRecursively(false);
			UIBackButton.SetActiveRecursively(false);
			UIHighScores.SetActiveRecursively(false);
			UIGameServices.SetActive(false);
			
			
			lastUI = enumCameraRoot.Main;
		}
	}

	/// <summary>
	/// Event, called when we open zalrivia panel
	/// </summary>
	private void ZALRIVIAListOpen()
	{
		PluginScript.Instance.hidePub();
		zalriviaIsOpen = true;

	}

	/// <summary>
	/// Event, called when we leave zalrivia panel
	/// </summary>
	private void ZALRIVIAListClose()
	{
		PluginScript.Instance.showPub();
		zalriviaIsOpen = false;
	}

	// Update is called once per frame
	void Update () 
	{
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		

			// While the promo list is open, Escape does nothing here.
			if(!zalriviaIsOpen)
			{
				if(lastUI == enumCameraRoot.Main)
				{
					// On the main screen Escape opens the quit panel; a second press closes it and
					// goes back to lastUI.
					if(!UIQuit.active) //to avoid spamming
					{
						// lastUI stays Main, so hideQuit brings the main panel back.
						hideUIs();
						
						UIQuit.SetActiveRecursively(true);
					}
					else
					{
						hideQuit();
					}
				}
				else if(lastUI == enumCameraRoot.PlayersAmount)
				{
					switchToCameraRoot(enumCameraRoot.Main);
				}
				else if(lastUI == enumCameraRoot.SetPlayerNames)
				{
					switchToCameraRoot(enumCameraRoot.PlayersAmount);
				}
				else if(lastUI == enumCameraRoot.HighScores)
				{
					switchToCameraRoot(enumCameraRoot.Main);
				}
				else if(lastUI == enumCameraRoot.GameServices)
				{
					switchToCameraRoot(enumCameraRoot.Main);
				}

			}
			
		}
	}
	
	// Hide the quit game panel
	public void hideQuit()
	{
		UIQuit.SetActiveRecursively(false);
		
		// Goes back to whatever panel was open before the quit panel.
		switchToCameraRoot(lastUI);
	}

	/// <summary>
	/// Close all UIs
	/// </summary>
	private void hideUIs()
	{
		UIRootMain.SetActiveRecursively(false);
		UIRootPlayersAmount.SetActiveRecursively(false);
		UIRootSetPlayerNames.SetActiveRecursively(false);
		UIHighScores.SetActiveRecursively(false);
		UIGameServices.SetActive(false);

	}

	/// <summary>
	/// Open an interface
	/// </summary>
	/// <param name="cam">Interface</param>
	public void switchToCameraRoot(enumCameraRoot cam)
	{
		// Set before the switch, so Back and Escape always work from the newest panel.
		lastUI = cam;

		hideUIs();

		switch(cam)
		{
		case enumCameraRoot.Main:	
			UIRootMain.SetActiveRecursively(true);
			Camera.main.GetComponent<HomeCamera>().setButtons();
			break;
			
		case enumCameraRoot.PlayersAmount:					
			UIRootPlayersAmount.SetActiveRecursively(true);
			break;
			
			
			
		case enumCameraRoot.SetPlayerNames:			
			UIRootSetPlayerNames.SetActiveRecursively(true);
			break;
			
		case enumCameraRoot.HighScores:			
			UIHighScores.SetActiveRecursively(true);
			// The panel is made active first, so the Start of the loader may not have run yet;
			// loadHighScores handles a null list.
			UIHighScores.GetComponent<HomeHighscoreLoader>().loadHighScores();
			break;

		case enumCameraRoot.GameServices:			
			UIGameServices.SetActive(true);
			break;
			
		}
		
		// Only the main panel hides the back button.
		if(cam == enumCameraRoot.Main)
		{
			UIBackButton.SetActiveRecursively(false);
		}
		else
		{
			UIBackButton.SetActiveRecursively(true);
		}
	}

	
	// Fix the max players
	public void setMaxPlayers(int n)
	{
		panelInputPlayers.setMaxPlayers(n);
	}


	public void setPlayerAmount(int p)
	{
		PlayerAmount = p;
	}




	// Go back to the previous panel
	public void Back()
	{
		// The GameServices panel and any other panel go through default to Main, as with Escape.
		switch (lastUI) {

		case enumCameraRoot.PlayersAmount:
		case enumCameraRoot.HighScores:
			switchToCameraRoot(enumCameraRoot.Main);
			break;

		case enumCameraRoot.SetPlayerNames:
			switchToCameraRoot(enumCameraRoot.PlayersAmount);
			break;

		default:
			switchToCameraRoot(enumCameraRoot.Main);
			break;
		}

	}

	// Open the high score panel
	public void displayHighScore()
	{
		switchToCameraRoot(enumCameraRoot.HighScores);
	}
}

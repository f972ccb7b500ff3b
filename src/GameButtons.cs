using UnityEngine;

/// <summary>
/// Handles a click on a UI button according to buttonType, which is set per button in the
/// inspector. Each case forwards to the game controller, to the plugin helper, or to scene loading.
/// </summary>
public class GameButtons : MonoBehaviour {
	
	public enum enumButtonType {None,Pause,Resume,MainMenu,OtherGames,HomeFromBallSelection,Retry,SkipReplay,RateTheGame,CloseTuto,FacebookOptions,back,privacyPolicy}

	/// <summary>
	/// None, the default, matches no case, so a button left unset does nothing when clicked.
	/// </summary>
	public enumButtonType buttonType = enumButtonType.None;
	 
    private void Start()
    {
		 
    }

    // Update is called once per frame
    private void Update()
    {
	 
    }
	
	void OnClick()
	{
				
		switch(buttonType)
		{
		case enumButtonType.MainMenu :
			
			// The replay manager singleton is destroyed at once. currentLoadingScene is then
			// emptied before the Loading scene is requested.
			DestroyImmediate(EZReplayManager.singleton);
			
			
			GlobalVariables.Instance().currentLoadingScene = string.Empty;
			Application.LoadLevel("Loading");
			PluginScript.Instance.track("backToMenu");
			break;
		case enumButtonType.OtherGames :
			PluginScript.Instance.showOtherGames();
			PluginScript.Instance.track("OtherGames");
			break;
			
			
		// Pause and Resume both call switchPause, so the two buttons behave the same.
		case enumButtonType.Pause :
			MainCameraGame.instance.switchPause();
			break;
			
		case enumButtonType.Resume :
			MainCameraGame.instance.switchPause();
			break;
			
		case enumButtonType.HomeFromBallSelection :
			GlobalVariables.Instance().currentLoadingScene = string.Empty;
			Application.LoadLevel("Loading");
			break;
			
			
		case enumButtonType.Retry:
			MainCameraGame.instance.RetryNewGame();
			break;
			
		case enumButtonType.SkipReplay:
			MainCameraGame.instance.StopReplay();
			break;
			
		case enumButtonType.RateTheGame:
			PluginScript.Instance.rate();
			break;
		case enumButtonType.CloseTuto:
			MainCameraGame.instance.CloseTuto();
			break;
		case enumButtonType.FacebookOptions:
			MainCameraGame.instance.showFacebookOption();
			break;
		case enumButtonType.back:
			// Hides the option panel only when it is showing; otherwise back does nothing.
			if(MainCameraGame.instance.UIFacebookOption.activeSelf)
			{
				MainCameraGame.instance.hideFacebookOption();			
			}
			break;
		case enumButtonType.privacyPolicy:			
			Application.OpenURL("http://www.game-studio.example/privacypolicy/");
			break;
		}
	}
	
	
}

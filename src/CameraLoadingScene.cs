/*
 * Hides the pub, then starts async loading of the scene named in
 * GlobalVariables.currentLoadingScene and clears that name, or loads HomeWP8 when it is empty.
 */
using UnityEngine;

public class CameraLoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		PluginScript.Instance.hidePub();


		// Launch a scene
		if( GlobalVariables.Instance().currentLoadingScene != string.Empty )
		{
			Application.LoadLevelAsync( GlobalVariables.Instance().currentLoadingScene );
			GlobalVariables.Instance().currentLoadingScene = string.Empty;
			
		}
		else
		{
			Application.LoadLevelAsync( "HomeWP8");
		}
	}
}

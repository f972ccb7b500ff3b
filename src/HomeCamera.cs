/*
 * Sets up the home screen on start: asks PluginScript for the pub, the promo and the rating
 * prompt, arranges the home buttons, then starts music. HomeManager also calls setButtons every
 * time the main panel is shown, so setButtons must leave the buttons right however often it runs.
 */
using UnityEngine;
using System.Collections;
using AndroidPlugin;

public class HomeCamera : MonoBehaviour {
	
	
	public GameObject ZALRIVIANewsButton;
	public GameObject gameCenterButton;
	public GameObject facebookButton;
	public GameObject newsButton;
	public GameObject shareButton;
	public GameObject appOfDayZalriviaIcon;
	public GameObject gameServices;
	
	// Use this for initialization
	void Start () {

		PluginScript.Instance.showPub ();
		PluginScript.Instance.showPromo();
		PluginScript.Instance.startAsk4Rate();

		setButtons ();
		// MusicManager.Instance is set only in MusicManager.Awake, so one must already exist here.
		MusicManager.Instance.PlayMusic ();
	}

	IEnumerator killMeBetaExpired(){
		yield return new WaitForSeconds(5f);
		Application.Quit();
	}

	void OnApplicationPause (bool pauseStatus)
	{

	}
	
	/// <summary>
	/// Set enabled or not buttons
	/// </summary>
	public void setButtons()
	{
		// When IsAmazon() is true, gameServices is hidden and share, news, Facebook and the
		// app-of-day icon get fixed local x positions, keeping their y and z. Otherwise only
		// gameServices differs.
		if (AndroidPlugin.Core.IsAmazon()) 
		{
			ZALRIVIANewsButton.SetActiveRecursively (true);
			facebookButton.SetActiveRecursively (true);
			gameCenterButton.SetActiveRecursively (false);
			gameServices.SetActive(false);
			shareButton.transform.localPosition = new Vector3(46,shareButton.transform.localPosition.y,shareButton.transform.localPosition.z);
			ZALRIVIANewsButton.transform.localPosition = new Vector3(-44.5f,ZALRIVIANewsButton.transform.localPosition.y,ZALRIVIANewsButton.transform.localPosition.z);
			facebookButton.transform.localPosition = new Vector3(138f,facebookButton.transform.localPosition.y,facebookButton.transform.localPosition.z);
			appOfDayZalriviaIcon.transform.localPosition = new Vector3(-136.3222f,appOfDayZalriviaIcon.transform.localPosition.y,appOfDayZalriviaIcon.transform.localPosition.z);
		}
		else
		{
			ZALRIVIANewsButton.SetActiveRecursively (true);
			facebookButton.SetActiveRecursively (true);
			gameCenterButton.SetActiveRecursively (false);
			gameServices.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}

/*
 * Coordinates a set of Facebook-related popup panels (loading, message, permission, score) that
 * share one backdrop, and keeps the UI scaled to the screen orientation. Each show method first
 * raises the backdrop, then initialises the panel's component with its text and shows it. Each
 * hide method hides the panel, then lowers the backdrop only if no other panel is still active.
 * The Open and Close callbacks fire once per raise and lower of the backdrop. Every frame, the
 * screen's width and height are polled to detect portrait or landscape changes.
 */
using Facebook.MiniJSON;
using FaceBookCSharpSDK;
using System;
using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	/// <summary>
	/// Single shared instance, set in Awake; other scripts reach the manager through Instance.
	/// </summary>
	private static FacebookManager instance;
	public static FacebookManager Instance { get {return instance;}}

	[HideInInspector]
	public Orientation currentOrientation;
	/// <summary>
	/// The actions start as empty delegates, so they can be invoked without a null check even when
	/// nobody has subscribed.
	/// </summary>
	public Action<Orientation> OnOrientationChange = delegate { };
	public Action Open = delegate { };
	public Action Close = delegate { };

	public GameObject Background;

	public FacebookStage Loading;
	public FacebookStage AppScore;
	public FacebookStage Message;
	public FacebookStage Permission;

	public bool isOpen;

	/// <summary>
	/// A second copy, for example one from a reloaded scene, destroys itself, so the first manager
	/// and its state survive scene loads.
	/// </summary>
	void Awake( ){
		if( instance != null && instance != this ){
			Destroy( gameObject );
			Destroy( this );
		}
		else{
			instance = this;
			DontDestroyOnLoad( instance );
		}
	}

	void Start( ) {
		
	}

	public void showLoading(){
		
		showBackground();
		Loading.show();
	}

	public void hideLoading(){
		Loading.hide();
		hideBackground();
	}

	public void showMsg(string txt){
		
		showBackground();
		// Init runs before show, so the panel already holds the new text when it appears.
		Message.GetComponent< PanelMessage >( ).Init( txt );
		Message.show();
	}

	public void hideMsg(){
		Message.hide();
		hideBackground();
	}

	public void showPermission(string txt, string txtBtn, System.Action BtnClick){
		
		showBackground();
		Permission.GetComponent< PanelPermission >().Init(txt,txtBtn,BtnClick);
		Permission.show();
	}
	
	public void hidePermission(){
		Permission.hide();
		hideBackground();
	}

	public void showLeaderboard( string invite_title, string invite_message,string invite_trad ){
		showBackground();
		AppScore.GetComponent< PanelAppScore >( ).Init(invite_title,invite_message,invite_trad);
		AppScore.show();
	}
	
	public void hideLeaderboard(){
		AppScore.hide();
		hideBackground();
	}

	/// <summary>
	/// The isOpen flag stops Open from firing again when a second panel is stacked over one that is
	/// already showing.
	/// </summary>
	private void showBackground(){
		if(!isOpen)
		{
			Background.SetActive(true);
			isOpen = true;
			Open();
		}
	}

	private void hideBackground(){
		// The backdrop stays while Message, AppScore, Loading or Permission is still active; only
		// then does Close fire.
		if (!Message.isActive && !AppScore.isActive && !Loading.isActive && !Permission.isActive)
		{
			Background.SetActive(false);
			isOpen = false;
			Close();
		}
	}

	void Update(){
		CheckOrientation();
	}


	
	/// <summary>
	/// The loading panel is closed without returning, so one back press can close loading plus at
	/// most one other panel, checked in the order Message, Permission, AppScore.
	/// </summary>
	public void back(){
		// cacher les popup
		if(Loading.isActive)
		{
			hideLoading();
		}
		
		if(Message.isActive)
		{
			hideMsg();
			return;
		}
		
		if(Permission.isActive)
		{
			hidePermission();
			return;
		}
		
		if(AppScore.isActive)
		{
			hideLeaderboard();
			return;
		}
		
	}

	/// <summary>
	/// A square screen counts as landscape, because only a width strictly less than the height
	/// means portrait; for example, 720x1280 gives Portrait and height 1280.
	/// </summary>
	private void CheckOrientation( ) {
		if( Screen.width < Screen.height  ) {
			// UIRoot heights are written and the event raised only when the orientation changes,
			// not on every frame.
			if( currentOrientation != Orientation.Portrait ) {
				currentOrientation = Orientation.Portrait;
				OnOrientationChange( currentOrientation );
				// adapter l'UI
				GetComponent<UIRoot>().manualHeight = 1280;
				GetComponent<UIRoot>().minimumHeight = 1280;
				GetComponent<UIRoot>().maximumHeight = 1280;
			}
		} else {
			if( currentOrientation != Orientation.Landscape ) {	
				currentOrientation = Orientation.Landscape;
				OnOrientationChange( currentOrientation );
				// adapter l'UI
				GetComponent<UIRoot>().manualHeight = 780;
				GetComponent<UIRoot>().minimumHeight = 780;
				GetComponent<UIRoot>().maximumHeight = 780;
			}
		}
	}
}

using UnityEngine;

public class IOSLocalNotif : MonoBehaviour {

	private static IOSLocalNotif instance = null;
	
	public static IOSLocalNotif Instance {
		get {
			return instance;
		}
	}	

	/// <summary>
	/// Runs when the app goes to the background; a false value means it came back.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus == true)
		{
			createNotifs();

		}
	}
	
	void Awake() {
		//if there is already an instance we destroy this component and gameobject
		if (instance != null && instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		}
		
		//Set instance on this component
		instance = this;
		//and keep it alive during all game, wherever scenes are changing !
		DontDestroyOnLoad (this);
		// Also runs once at start-up.
		createNotifs();

	}
	
	/// <summary>
	/// Replaces any earlier reminder with one a day from now.
	/// </summary>
	public void createNotifs()
	{

		string title = TextManager.GetText("app_name");
		string text = TextManager.GetText("Want to make some bowling strikes ?");

		AndroidPlugin.Alerts.clear();
		AndroidPlugin.Alerts.add(AndroidPlugin.Alerts.currentTimeMillis() + 24L * 60 * 60 * 1000, title, text, "LocalNotif");
	}
}

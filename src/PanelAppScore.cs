using UnityEngine;

public class PanelAppScore : MonoBehaviour {

	[HideInInspector]
	public string title;
	[HideInInspector]
	public string message;
	[HideInInspector]
	public string invite_txt;
	
	/// <summary>
	/// Only stores the invite texts. The fields are hidden from the inspector and set at runtime.
	/// </summary>
	public void Init( string invite_title, string invite_message, string invite_trad)
	{
		title = invite_title;
		message = invite_message;
		invite_txt = invite_trad;
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

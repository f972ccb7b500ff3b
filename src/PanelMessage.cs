using UnityEngine;

public class PanelMessage : MonoBehaviour {

	public UILabel lblText;
	
	/// <summary>
	/// Sets the text shown by this message panel.
	/// </summary>
	public void Init(string txt)
	{
		lblText.text = txt;
	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

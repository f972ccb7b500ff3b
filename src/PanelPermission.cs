using UnityEngine;

public class PanelPermission : MonoBehaviour {

	public UILabel lblText;
	public UILabel lblTxtBtn;
	
	public System.Action action;
	
	/// <summary>
	/// Stores the button callback. This class never invokes the callback itself.
	/// </summary>
	public void Init( string txt, string txtBtn, System.Action BtnClick)
	{
		lblText.text = txt;
		lblTxtBtn.text = txtBtn;

		action = BtnClick;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

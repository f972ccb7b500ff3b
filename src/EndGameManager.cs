using UnityEngine;

/// <summary>
/// Fills the end-of-game result labels for up to four players and lays them out for the player
/// count. setPlayerAmount hides the unused labels and shifts the rest. setLabelPlayer writes a name
/// and score into one label and shows it, so calling it for a player beyond the count makes that
/// label visible again.
/// </summary>
public class EndGameManager : MonoBehaviour {

	public UILabel LabelPlayer1;
	public UILabel LabelPlayer2;
	public UILabel LabelPlayer3;
	public UILabel LabelPlayer4;
	 
	public GameObject ButtonShareFacebook;
	
	/// <summary>
	/// Holds the last score written for player 1. It is static, so it can be read without a
	/// reference to this component.
	/// </summary>
	static  public int p1Score;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shifts are relative to the current position, so each call moves the labels again: with 2
	/// players both move down 111 units, and two calls move them 222. With 1 player, y is set to 0
	/// outright. A count of 4, or any other count, leaves every label where it is.
	/// </summary>
	public void setPlayerAmount(int cnt)
	{
		  
		if (cnt == 1) {
				LabelPlayer1.transform.localPosition = new Vector3 (LabelPlayer1.transform.localPosition.x, 0, LabelPlayer1.transform.localPosition.z); 
				LabelPlayer2.gameObject.SetActiveRecursively (false);
				LabelPlayer3.gameObject.SetActiveRecursively (false);
				LabelPlayer4.gameObject.SetActiveRecursively (false);
		} else if (cnt == 2) {
				LabelPlayer1.transform.localPosition = new Vector3 (LabelPlayer1.transform.localPosition.x, LabelPlayer1.transform.localPosition.y - 111, LabelPlayer1.transform.localPosition.z); 
				LabelPlayer2.transform.localPosition = new Vector3 (LabelPlayer2.transform.localPosition.x, LabelPlayer2.transform.localPosition.y - 111, LabelPlayer2.transform.localPosition.z); 
				LabelPlayer3.gameObject.SetActiveRecursively (false);
				LabelPlayer4.gameObject.SetActiveRecursively (false);
		} else if (cnt == 3) {
				LabelPlayer1.transform.localPosition = new Vector3 (LabelPlayer1.transform.localPosition.x, LabelPlayer1.transform.localPosition.y - 71, LabelPlayer1.transform.localPosition.z); 
				LabelPlayer2.transform.localPosition = new Vector3 (LabelPlayer2.transform.localPosition.x, LabelPlayer2.transform.localPosition.y - 71, LabelPlayer2.transform.localPosition.z); 
				LabelPlayer3.transform.localPosition = new Vector3 (LabelPlayer3.transform.localPosition.x, LabelPlayer3.transform.localPosition.y - 71, LabelPlayer3.transform.localPosition.z); 
				LabelPlayer4.gameObject.SetActiveRecursively (false);
		}
		
		// The share button is shown only for a single-player game.
		if(cnt == 1)
		{
			ButtonShareFacebook.SetActive(true);
		}
		else
		{
			ButtonShareFacebook.SetActive(false);
		}
	}
	
 
	/// <summary>
	/// For player 2 with name P2 and score 150, the label gets the colour-tagged line "#2 : P2"
	/// followed by "150 Points". Player numbers outside 1 to 4 change nothing.
	/// </summary>
	public void setLabelPlayer(int  PlayerNum, string PlayerName, int PlayerScore)
	{
		switch(PlayerNum)
		{
			case 1: 
				LabelPlayer1.text = string.Format( "[FFFFFF]#1 : {0}[-]"+ System.Environment.NewLine + "{1} Points",PlayerName,PlayerScore);
				LabelPlayer1.gameObject.SetActiveRecursively(true);
				p1Score = PlayerScore;
				break;
			case 2:
				LabelPlayer2.text = string.Format( "[FFFFFF]#2 : {0}[-]"+ System.Environment.NewLine + "{1} Points",PlayerName,PlayerScore);
				LabelPlayer2.gameObject.SetActiveRecursively(true);
				break;
			case 3:
				LabelPlayer3.text = string.Format( "[FFFFFF]#3 : {0}[-]"+ System.Environment.NewLine + "{1} Points",PlayerName,PlayerScore);
				LabelPlayer3.gameObject.SetActiveRecursively(true);
				break;
			case 4:
				LabelPlayer4.text = string.Format( "[FFFFFF]#4 : {0}[-]"+ System.Environment.NewLine + "{1} Points",PlayerName,PlayerScore);
				LabelPlayer4.gameObject.SetActiveRecursively(true);
				break;
		}
		
			
	}
}

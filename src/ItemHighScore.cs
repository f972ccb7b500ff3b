/*
 * Fills the three labels of one high-score row; HomeHighscoreLoader passes a score of -1 for
 * padding rows, which shows --- instead of a number.
 */
using UnityEngine;

public class ItemHighScore : MonoBehaviour {

	
	public UILabel LabelDate;
	public UILabel LabelName;
	public UILabel LabelScore;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setHighscoreItem(int _place, string _name, int _score, string _date)
	{
		LabelName.text = "#" + _place + " : [00FF80]" + _name + "[-]";

		if(_score == -1)
		{
			LabelScore.text = "Score : ---";
		}
		else
		{
			LabelScore.text = "Score : [FF0080]" + _score.ToString() + "[-]";
		}
		LabelDate.text = "Date : " + _date;

	}
}

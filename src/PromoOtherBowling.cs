/*
 * Shows a promo for one of two other bowling games, picked at random on Start, and opens that
 * game's store page on click. The texture and the URL both follow bowlingType, so they always
 * match.
 */
using UnityEngine;

public class PromoOtherBowling : MonoBehaviour {

	public enum enumBowlingType
	{
		Bowling3D,
		BowlingWestern
	}
	
	public enumBowlingType bowlingType = enumBowlingType.Bowling3D;
	public Texture2D texBowling3D;
	public Texture2D texBowlingWestern;

	public UITexture btnTexture;

	// Use this for initialization
	void Start () 
	{
		// The integer Range excludes its upper bound, so only 0 or 1 comes back and the two cases
		// cover every result. The inspector value of bowlingType is always overwritten.
		switch (Random.Range(0,2))
		{
			case 0:
			{
				bowlingType = enumBowlingType.Bowling3D;
				btnTexture.mainTexture = texBowling3D;
				Debug.Log("case 0");
			}break;

			case 1:
			{
				bowlingType = enumBowlingType.BowlingWestern;
				btnTexture.mainTexture = texBowlingWestern;
				Debug.Log("case 1");
			}break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnClick()
	{
		switch(bowlingType)
		{
		case enumBowlingType.Bowling3D:
			Application.OpenURL("market://details?id=com.renrivan.game.Bowling3D&referrer=utm_source%3DBowlingXMas%26utm_medium%3DBowlingXMasHome%26utm_campaign%3DBowlingXMasHomeButton");
			break;
		case enumBowlingType.BowlingWestern:
			Application.OpenURL("market://details?id=com.renrivan.game.Bowling3D.Western&referrer=utm_source%3DBowlingXMas%26utm_medium%3DBowlingXMasHome%26utm_campaign%3DBowlingXMasHomeButton");
			break;
		default:break;
		}
	}
}

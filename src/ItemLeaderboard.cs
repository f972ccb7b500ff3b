/*
 * One leaderboard row: Init writes rank, name and score and requests the player's picture, falling
 * back to defaultPicture if that fails. Resize splits the given width between two backgrounds and
 * fits labels and collider to it.
 */
using UnityEngine;

public class ItemLeaderboard : MonoBehaviour {
	
	public UISprite bgWhite;
	public UISprite bgBlue;

	public UILabel number;
	public UILabel name;
	public UILabel score;
	
	public UITexture picture;
	public Texture2D defaultPicture;
	
	public float size;

	public void Init(string _id, string _name, int _number, int _score)
	{
		name.text = _name;
		// The index is zero-based, so index 0 shows "#1".
		number.text = "#"+ (_number+1);
		score.text = string.Empty + _score;

		FacebookPlugin.Instance.getPicture(_id, getPictureSuccess, getPictureFail);

	}

	public void Resize(float _size) {
	
		size = _size;
		
		// The white sprite takes 20% and the blue 80% of the width; a size of 975 gives 195 and
		// 780.
		bgWhite.transform.localScale = new Vector3 ( _size * 0.2f, bgWhite.transform.localScale.y, bgWhite.transform.localScale.z);
		bgBlue.transform.localScale = new Vector3 (_size  * 0.8f , bgBlue.transform.localScale.y, bgBlue.transform.localScale.z);

		// Labels wrap 180 units short of the blue sprite's width, 600 for a 780-wide sprite, and
		// each gets half its height less 5.
		name.lineWidth = score.lineWidth = (int) bgBlue.transform.localScale.x - 180;
		name.lineHeight = score.lineHeight = (int) bgBlue.transform.localScale.y /2 - 5;

		GetComponent<BoxCollider>().size = new Vector2( size , GetComponent<BoxCollider>().size.y);
	}

	private void getPictureSuccess(string id, string url, Texture2D texture)
	{
		picture.mainTexture = texture;
	}
	
	private void getPictureFail(string e)
	{
		picture.mainTexture = defaultPicture;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// Holds the first instance that starts; later instances leave it unchanged.
/// </summary>
public class GameManager : MonoBehaviour {
	
	private static GameManager _instance;
	
	public static GameManager instance {
		get{
			return _instance;
		}
		 
		// The public setter can replace the instance from anywhere, bypassing the Start check.
		set{
			_instance = value;
		}
	}
	
	// Use this for initialization
	private void Start () {
		if( _instance == null )
        {
            _instance = this;
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}

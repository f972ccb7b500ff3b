using UnityEngine;

public class HomePins : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns 10 degrees a second about the y axis, whatever the frame rate.
		transform.Rotate(Vector3.up * 10 * Time.deltaTime);
	}
}

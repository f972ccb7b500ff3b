/*
 * Defines a component whose Start and Update hooks are empty, so it does nothing.
 */
using UnityEngine;

public class BackgroundStrech : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
		
	}
}

using UnityEngine;

[ExecuteInEditMode]
public class ColliderResize : MonoBehaviour {
	public Transform target;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Only sizes in edit mode; during play the collider keeps its last size.
		if(!Application.isPlaying)
			GetComponent<BoxCollider>().size = target.localScale;
	}
}

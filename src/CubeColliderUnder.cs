/*
 * Handles objects leaving this trigger. The ball is stopped and starts a wait, pins tagged
 * pinToPlay are marked as fallen, and anything else is frozen in place. Update then polls the pins
 * and reports the throw finished once they stop moving.
 */
using UnityEngine;

public class CubeColliderUnder : MonoBehaviour {
	
	public bool waitForPins;
	
	// Use this for initialization
	void Start () {

		waitForPins = false;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// The flag is cleared before finishedThrow so that the call happens only once for each
		// exit of the ball.
		if (waitForPins)
		{
			if(!MainCameraGame.instance.currentPins.GetComponent<PinManager>().isMovingPins())
			{
				waitForPins = false;
				MainCameraGame.instance.finishedThrow();
			}
		}
	}
	
	/// <summary>
	/// The name test comes first, so the ball never reaches the tag branch. Each branch expects a
	/// Rigidbody, or a Pin, on the object.
	/// </summary>
	void OnTriggerExit(Collider other) {

		if(other.name=="bowlingBall")
		{
			waitForPins = true;
			other.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
			other.transform.GetComponent<Rigidbody>().freezeRotation=true;
		}
		else if(other.transform.tag=="pinToPlay")
		{
			other.GetComponent<Pin>().hasFalled = true;
		}
		else
		{
			other.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
			other.transform.GetComponent<Rigidbody>().useGravity=false;
			other.transform.GetComponent<Rigidbody>().isKinematic=true;
			other.transform.GetComponent<Rigidbody>().freezeRotation=true;
		}
    }
}

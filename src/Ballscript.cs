using UnityEngine;

/// <summary>
/// On the bowling ball.
/// </summary>
public class Ballscript : MonoBehaviour {

	/// <summary>
	/// Stops the ball's spin; the caller puts back its place and speed.
	/// </summary>
	public void resetBall()
	{
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
	}
}

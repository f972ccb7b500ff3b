using UnityEngine;

namespace EleckTek
{
	/// <summary>
	/// On the "CameraManager" object: a swipe up (mouse button down, then up) launches the ball
	/// while no ball rolls and the game is not paused.
	/// </summary>
	public class GestureScript : MonoBehaviour {

		// True from the launch until the lane is reset; the tutorial also sets it.
		public bool ballIsRolling;

		// Ball speed per pixel swiped.
		float speedPerPixel = 0.02f;

		Vector3 swipeStart;
		bool swiping;

		void Update()
		{
			if(Input.GetMouseButtonDown(0))
			{
				swipeStart = Input.mousePosition;
				swiping = true;
			}

			if(Input.GetMouseButtonUp(0) && swiping)
			{
				swiping = false;
				float dx = Input.mousePosition.x - swipeStart.x;
				float dy = Input.mousePosition.y - swipeStart.y;
				if(dy > 0 && !ballIsRolling && !MainCameraGame.instance.isPaused)
				{
					launchBall(dx, dy);
				}
			}
		}

		/// <summary>
		/// The swipe's sideways and upward pixels give the ball's sideways and forward speed.
		/// </summary>
		void launchBall(float dx, float dy)
		{
			Rigidbody ball = GameObject.Find("bowlingBall").GetComponent<Rigidbody>();
			ball.freezeRotation = false;
			ball.velocity = new Vector3(dx, 0, dy) * speedPerPixel;

			ballIsRolling = true;
			// MainCameraGame resets the lane only after a launched ball's replay.
			MainCameraGame.instance.launchedBall = true;
		}
	}
}

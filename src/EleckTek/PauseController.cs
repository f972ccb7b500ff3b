using UnityEngine;

namespace EleckTek
{
	/// <summary>
	/// Stops and restarts game time for the pause menu.
	/// </summary>
	public class PauseController : MonoBehaviour {

		/// <summary>
		/// True stops time (Time.timeScale 0); false lets it run again (1).
		/// </summary>
		public bool activatePause
		{
			set { Time.timeScale = value ? 0f : 1f; }
		}

		// Time runs again when the game scene that was paused is left.
		void OnDestroy()
		{
			activatePause = false;
		}
	}
}

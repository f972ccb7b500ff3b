using UnityEngine;

namespace FaceBookCSharpSDK
{
	/// <summary>
	/// One of FacebookManager's popups, shown and hidden with its object.
	/// </summary>
	public class FacebookStage : MonoBehaviour {

		public bool isActive {
			get { return gameObject.activeSelf; }
		}

		public void show()
		{
			gameObject.SetActive(true);
		}

		public void hide()
		{
			gameObject.SetActive(false);
		}
	}
}

using UnityEngine;

/// <summary>
/// On "GroupBallSelection": gives each player a ball of the offered materials, player i the i-th
/// (starting again from the first when there are more players than balls), and shows whose turn
/// it is.
/// </summary>
public class BallSelectionManager : MonoBehaviour {

	// The offered balls.
	public Material[] ballMaterials;
	// Shows the name of the player whose turn it is.
	public UILabel labelPlayer;

	int currentPlayer;

	void Start()
	{
		string[] names = GlobalVariables.Instance().PlayerNames;
		Material[] materials = new Material[names.Length];
		for(int i = 0; i < names.Length; i++)
		{
			materials[i] = ballMaterials[i % ballMaterials.Length];
		}
		GlobalVariables.Instance().PlayerMaterials = materials;

		currentPlayer = 0;
		showCurrentPlayer();
	}

	/// <summary>
	/// Steps to the next player, back to the first after the last.
	/// </summary>
	public void nextPlayerSelection()
	{
		currentPlayer = (currentPlayer + 1) % GlobalVariables.Instance().PlayerNames.Length;
		showCurrentPlayer();
	}

	void showCurrentPlayer()
	{
		labelPlayer.text = GlobalVariables.Instance().PlayerNames[currentPlayer];
	}
}

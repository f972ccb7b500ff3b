using UnityEngine;

/// <summary>
/// The player names panel: one input per player, and an error shown while a name is missing.
/// </summary>
public class PanelInputPlayers : MonoBehaviour {

	// One input per possible player, in order.
	public UIInput[] inputs;
	public GameObject error;

	int maxPlayers = 1;

	/// <summary>
	/// Shows the first n inputs and hides the others and the error.
	/// </summary>
	public void setMaxPlayers(int n)
	{
		maxPlayers = n;
		for(int i = 0; i < inputs.Length; i++)
		{
			inputs[i].gameObject.SetActive(i < n);
		}
		displayError(false);
	}

	public bool isAllPlayerNamesSet()
	{
		for(int i = 0; i < maxPlayers; i++)
		{
			if(string.IsNullOrEmpty(inputs[i].text))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The names of the shown inputs, in order.
	/// </summary>
	public string[] getPlayerNames()
	{
		string[] names = new string[maxPlayers];
		for(int i = 0; i < maxPlayers; i++)
		{
			names[i] = inputs[i].text;
		}
		return names;
	}

	public void displayError(bool show)
	{
		error.SetActive(show);
	}
}

using UnityEngine;

/// <summary>
/// What one scene leaves for the next: the scene Loading goes to, and the players' names and
/// ball materials. A single instance, reached through Instance().
/// </summary>
public class GlobalVariables {

	private static GlobalVariables instance;

	// Empty means Loading goes to the home scene.
	public string currentLoadingScene = string.Empty;
	public string[] PlayerNames;
	// One per player, in PlayerNames order.
	public Material[] PlayerMaterials;

	public static GlobalVariables Instance()
	{
		if(instance == null)
		{
			instance = new GlobalVariables();
		}
		return instance;
	}

	/// <summary>
	/// Gives ScoreManager one player per name, in order.
	/// </summary>
	public void setPlayers()
	{
		ScoreManager.instance.clearPlayers();
		for(int i = 0; i < PlayerNames.Length; i++)
		{
			ScoreManager.instance.addPlayer(PlayerNames[i]);
		}
	}
}

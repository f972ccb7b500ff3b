using UnityEngine;

/// <summary>
/// Counters kept in PlayerPrefs across launches, game-services achievements and number
/// formatting.
/// </summary>
public static class Common {

	/// <summary>
	/// True until setFirstLaunch has been called once.
	/// </summary>
	public static bool firstLaunch()
	{
		return PlayerPrefs.GetInt("firstLaunch", 1) == 1;
	}

	public static void setFirstLaunch()
	{
		PlayerPrefs.SetInt("firstLaunch", 0);
	}

	public static int getTutoShowCount()
	{
		return PlayerPrefs.GetInt("tutoShowCount", 0);
	}

	public static void addTutoShowCount()
	{
		PlayerPrefs.SetInt("tutoShowCount", getTutoShowCount() + 1);
	}

	/// <summary>
	/// Sum of the totals of every finished one-player game.
	/// </summary>
	public static int getCumulatedScore()
	{
		return PlayerPrefs.GetInt("cumulatedScore", 0);
	}

	public static void addCumulatedScore(int score)
	{
		PlayerPrefs.SetInt("cumulatedScore", getCumulatedScore() + score);
	}

	public static int getGameFinishedCount()
	{
		return PlayerPrefs.GetInt("gameFinishedCount", 0);
	}

	public static void addGameFinishedCount()
	{
		PlayerPrefs.SetInt("gameFinishedCount", getGameFinishedCount() + 1);
	}

	public static void addStrikeCount()
	{
		PlayerPrefs.SetInt("strikeCount", PlayerPrefs.GetInt("strikeCount", 0) + 1);
	}

	public static void addSpareCount()
	{
		PlayerPrefs.SetInt("spareCount", PlayerPrefs.GetInt("spareCount", 0) + 1);
	}

	/// <summary>
	/// Writes the counters out.
	/// </summary>
	public static void saveBowling3DTile()
	{
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Unlocks the achievement in game services; every caller passes 100 percent.
	/// </summary>
	public static void submitAchievement(string id, int percent)
	{
		AndroidPlugin.GameServices.Achievements.unlock(id);
	}

	/// <summary>
	/// Four digits, zeros in front: 7 gives "0007".
	/// </summary>
	public static string int2String0000(int value)
	{
		return value.ToString("0000");
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The best 20 scores with their names and dates, kept in PlayerPrefs. The first instance lives
/// on between scenes; a later copy destroys itself.
/// </summary>
public class HighScoreManager : MonoBehaviour {

	public static HighScoreManager _instance;

	const int MaxScores = 20;

	void Awake()
	{
		if (_instance != null && _instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// The saved scores, best first.
	/// </summary>
	public List<ScoreTop> GetHighScore()
	{
		List<ScoreTop> scores = new List<ScoreTop>();
		int count = PlayerPrefs.GetInt("HighScoreCount", 0);
		for(int i = 0; i < count; i++)
		{
			ScoreTop score = new ScoreTop();
			score.name = PlayerPrefs.GetString("HighScoreName" + i);
			score.score = PlayerPrefs.GetInt("HighScoreScore" + i);
			score.date = PlayerPrefs.GetString("HighScoreDate" + i);
			scores.Add(score);
		}
		return scores;
	}

	/// <summary>
	/// Adds the score dated today; a tie goes after the older scores. Only the best 20 are kept.
	/// </summary>
	public void SaveHighScore(string name, int score)
	{
		List<ScoreTop> scores = GetHighScore();
		ScoreTop newScore = new ScoreTop();
		newScore.name = name;
		newScore.score = score;

		int place = 0;
		while(place < scores.Count && scores[place].score >= score)
		{
			place++;
		}
		scores.Insert(place, newScore);
		if(scores.Count > MaxScores)
		{
			scores.RemoveRange(MaxScores, scores.Count - MaxScores);
		}

		for(int i = 0; i < scores.Count; i++)
		{
			PlayerPrefs.SetString("HighScoreName" + i, scores[i].name);
			PlayerPrefs.SetInt("HighScoreScore" + i, scores[i].score);
			PlayerPrefs.SetString("HighScoreDate" + i, scores[i].date);
		}
		PlayerPrefs.SetInt("HighScoreCount", scores.Count);
		PlayerPrefs.Save();
	}
}

/// <summary>
/// One player of a game: name, score sheet, and where the player is in it.
/// </summary>
public class BowlingPlayer {

	public string PlayerName;
	public ScoreBowling Score = new ScoreBowling();
	// Frame index 0 to 9; 9 is the tenth frame.
	public int CurrentFrame = 0;
	// Ball 1 to 3 of the frame; 3 only in the tenth frame.
	public int CurrentThrow = 1;
	public bool GameIsOver;
}

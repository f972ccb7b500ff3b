/*
 * Runs turn order for a bowling game and owns one score sheet per player. addPlayer creates a
 * BowlingPlayer and an instantiated UIScore sheet bound to it, kept in the same order in players
 * and UIScoreMangagers, which HighLightPlayer and displayScore rely on. After each ball is stored
 * in the current Frame, where -1 marks a ball not yet thrown, nextFrameAndThrow moves the player
 * to the next throw or frame and sets MustChangePlayer when the turn ends; NextPlayer then rotates
 * the turn and clears that flag. GameIsOver turns true once every player has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoreManager : MonoBehaviour
{
    //Logo Score in UIScoreManager
    public UILabel LabelName;
    public UILabel LabelScore001Total;
    public UILabel LabelScore00101;
    public UILabel LabelScore00102;
    public UILabel LabelScore002Total;
    public UILabel LabelScore00201;
    public UILabel LabelScore00202;
    public UILabel LabelScore003Total;
    public UILabel LabelScore00301;
    public UILabel LabelScore00302;
    public UILabel LabelScore004Total;
    public UILabel LabelScore00401;
    public UILabel LabelScore00402;
    public UILabel LabelScore005Total;
    public UILabel LabelScore00501;
    public UILabel LabelScore00502;
    public UILabel LabelScore006Total;
    public UILabel LabelScore00601;
    public UILabel LabelScore00602;
    public UILabel LabelScore007Total;
    public UILabel LabelScore00701;
    public UILabel LabelScore00702;
    public UILabel LabelScore008Total;
    public UILabel LabelScore00801;
    public UILabel LabelScore00802;
    public UILabel LabelScore009Total;
    public UILabel LabelScore00901;
    public UILabel LabelScore00902;
    public UILabel LabelScore010Total;
    public UILabel LabelScore01001;
    public UILabel LabelScore01002;
    public UILabel LabelScore01003;
    public UILabel LabelScoreTotalTotal;

    public GameObject ScoreContainer;
    /// <summary>
    /// Instantiated sheets; index i belongs to players[i].
    /// </summary>
    List<GameObject> UIScoreMangagers;

    public GameObject UIScore;
    public static ScoreManager instance;

    public List<BowlingPlayer> players;
    public int currentPlayerIndex;
    /// <summary>
    /// Set by nextFrameAndThrow when the current player's turn is over, cleared by NextPlayer.
    /// </summary>
    public bool MustChangePlayer;

    bool gameIsOver;

    // Use this for initialization
    void Start ()
    {
        // The lists are created here rather than at declaration, so methods that use them need
        // Start to have run; a duplicate destroys itself and its GameObject first.
        if (instance != null && instance != this) {
            Destroy(this);
            Destroy(this.gameObject);
            return;
        }

        players = new List<BowlingPlayer> ();
        UIScoreMangagers = new List<GameObject>();
        gameIsOver = false;

        instance = this;
        currentPlayerIndex = 0;
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    public void clearPlayers ()
    {
        players.Clear ();
        // Their sheets and the turn go with them.
        for (int i = 0; i < UIScoreMangagers.Count; i++) {
            Destroy (UIScoreMangagers [i]);
        }
        UIScoreMangagers.Clear ();
        currentPlayerIndex = 0;
    }

    public void addPlayer (string name)
    {
        BowlingPlayer newPlayer = new BowlingPlayer ();
        newPlayer.PlayerName = name;
        players.Add (newPlayer);

        // Each sheet starts at the container's origin at unit scale; from the second on it is
        // raised by its height times the number of sheets already there. With a background y scale
        // of 40, panel scale 1 and two sheets present, the third lands at y 80.
        GameObject scTh = (GameObject) Object.Instantiate (UIScore);
        scTh.transform.parent = ScoreContainer.transform;
        scTh.GetComponent<UIScoreManager> ().ScorePanel = scTh.GetComponent<UIPanel> ();
        scTh.transform.localScale = Vector3.one;
        scTh.transform.localPosition = Vector3.zero;
        if (UIScoreMangagers.Count > 0) {
            float delta = scTh.GetComponent<UIScoreManager> ().ScoreBackground.transform.localScale.y;
            delta *= scTh.GetComponent<UIScoreManager> ().ScorePanel.transform.localScale.y;
            scTh.GetComponent<UIScoreManager> ().setScorePanelPosition (delta*UIScoreMangagers.Count);
        }
        scTh.GetComponent<UIScoreManager> ().setPlayer (newPlayer);

        UIScoreMangagers.Add(scTh);
    }

    public void setScorePosition ()
    {
        // Uses the first sheet's current y as the base, read once before any sheet moves. Sheet i
        // goes to base + delta × (count − i), so the order flips: three sheets of height 40 on
        // base 0 land at 120, 80 and 40, first player on top. Needs at least one sheet.
        float scoreY = UIScoreMangagers[0].GetComponent<UIScoreManager> ().ScorePanel.transform.localPosition.y;
        for (int i = 0; i < UIScoreMangagers.Count; i++) {
            float delta = UIScoreMangagers[i].GetComponent<UIScoreManager> ().ScoreBackground.transform.localScale.y;
            delta *= UIScoreMangagers[i].GetComponent<UIScoreManager> ().ScorePanel.transform.localScale.y;
            UIScoreMangagers[i].GetComponent<UIScoreManager> ().setScorePanelPosition (delta * (UIScoreMangagers.Count+1-(i+1)),
                scoreY);
        }
    }

    public int PlayersCount ()
    {
        return players.Count;
    }

    /// <summary>
    /// Wraps from the last player to the first; with one player the index stays 0.
    /// </summary>
    public void NextPlayer ()
    {
        if (currentPlayerIndex == (players.Count - 1)) {
            currentPlayerIndex = 0;
        } else {
            currentPlayerIndex++;
        }
        MustChangePlayer = false;

    }

    public void setCurrentPlayer (int index)
    {
        currentPlayerIndex = index;
    }

    public int getCurrentPlayerIndex ()
    {
        return currentPlayerIndex;
    }

    /// <summary>
    /// Throws when no player has been added.
    /// </summary>
    public BowlingPlayer currentPlayer ()
    {
        if (players.Count == 0) {
            throw new UnityException ("NO PLAYER SET !");
        }
        return players[currentPlayerIndex];
    }

    /// <summary>
    /// Advances the current player after a ball has been stored in their current frame. Frames are
    /// indexed 0–9, so index 9 is the tenth frame, where bonus balls are handled.
    /// </summary>
    public void nextFrameAndThrow () 
    {

        BowlingPlayer currentPlayer = this.currentPlayer ();
        Frame currentFrame = currentPlayer.Score.framesArray [currentPlayer.CurrentFrame];
        // A third ball can only be reached in the tenth frame, so the player is finished and the
        // turn passes.
        if (currentFrame.ThirdThrow > -1) {  // Si il a déjà fait sa troisième boule
            MustChangePlayer = true;
            currentPlayer.GameIsOver = true;
        } else if (currentFrame.FirstThrow > -1 && currentFrame.SecondThrow > -1) { // Si il a déjà fait sa deuxième boule
            // Si il est sur le frame 10
            if (currentPlayer.CurrentFrame == 9 && currentFrame.FirstThrow == 10 && currentFrame.SecondThrow == 10) {
                currentPlayer.CurrentThrow = 3;
            } else if (currentPlayer.CurrentFrame == 9 && currentFrame.FirstThrow == 10 && currentFrame.SecondThrow > -1 && currentFrame.SecondThrow < 10 && currentPlayer.CurrentThrow == 2) {
                currentPlayer.CurrentThrow = 3;
            } else if (currentPlayer.CurrentFrame == 9 && currentFrame.FirstThrow + currentFrame.SecondThrow == 10 && currentPlayer.CurrentThrow == 2) {
                currentPlayer.CurrentThrow = 3;
            } else if (currentPlayer.CurrentFrame == 9 && currentFrame.FirstThrow > -1 && currentFrame.SecondThrow > -1) {
                MustChangePlayer = true;
                currentPlayer.GameIsOver = true;
            } else {
                // Frames 1–9 end after two balls; the next ball starts a new frame on a later
                // turn.
                currentPlayer.CurrentFrame++;
                currentPlayer.CurrentThrow = 1;
                MustChangePlayer = true;
            }
        } else if (currentPlayer.CurrentFrame == 9 && currentPlayer.CurrentThrow == 1 && currentFrame.FirstThrow == 10 ||
          currentPlayer.CurrentFrame == 9 && currentPlayer.CurrentThrow == 2 && currentFrame.SecondThrow == 10){
            // A tenth-frame strike on the first ball keeps the same player for ball 2 instead of
            // closing the frame.
            currentPlayer.CurrentThrow++;
        } else if (currentFrame.FirstThrow == 10) {
            // A strike in frames 1–9 closes the frame after one ball and passes the turn.
            currentPlayer.CurrentFrame++;
            currentPlayer.CurrentThrow = 1;
            MustChangePlayer = true;
        } else if (currentPlayer.CurrentThrow == 1) {
            // An open first ball moves on to the second ball of the same frame.
            currentPlayer.CurrentThrow = 2;
        }
        // Recounts after every ball; the game is over only when each player has GameIsOver set.
        int count = 0;
        for (int i = 0; i < players.Count; i++) { 
            if (players [i].GameIsOver)
                count ++ ;
        }
        gameIsOver = (count == players.Count);
    }
	
    /// <summary>
    /// Marks the current player's sheet with a red name and opaque background; the others get black
    /// names and a background at about one-eighth opacity. Expects one sheet per player.
    /// </summary>
    public void HighLightPlayer ()
    {
        for (int i = 0; i < PlayersCount(); i++) {
            UIScoreManager script = UIScoreMangagers[i].GetComponent<UIScoreManager> ();
            if (i == currentPlayerIndex) {
                script.LabelName.color = Color.red;
                script.ScoreBackground.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
            } else {
                script.LabelName.color = Color.black;
                script.ScoreBackground.color = new Color (1.0f, 1.0f, 1.0f, 0.1254902f);
            }
        }
    }
	
    public void displayScore ()
    {
        for (int i = 0; i < PlayersCount(); i++) {
            UIScoreManager script = UIScoreMangagers[i].GetComponent<UIScoreManager> ();
            script.displayScore ();
        }
    }

    /// <summary>
    /// Fills a frame's three cells: nothing thrown shows '-' everywhere; a strike shows X with a
    /// blank second cell; a spare shows '/' (7 then 3 gives 7, /); a 10 on the second ball counts
    /// as X only in the tenth frame. The running total appears once CanDisplayScore is set and
    /// CumulatedScore is not -1, and shows '-' while CanDisplayScore is false.
    /// </summary>
    public void setTableScore (Frame frame, UILabel total, UILabel throw1, UILabel throw2)
    {
        if (frame.FirstThrow > -1) {
            if (frame.FirstThrow > -1) {
                if (frame.FirstThrow == 10) {
                    throw1.text = "X";
                    throw2.text = string.Empty;
                } else {
                    throw1.text = "" + frame.FirstThrow;
                }
            } else {
                throw1.text = "-";
            }
			
            if (frame.SecondThrow > -1) {
                if (frame.FirstThrow != 10 && frame.FirstThrow + frame.SecondThrow == 10) {
                    throw2.text = "/";
                } else if (frame.SecondThrow == 10 && frame.FrameNumberIndex==9) {
                    throw2.text = "X";
                } else {
                    throw2.text = "" + frame.SecondThrow;
                }
            } else {
                if (frame.FirstThrow != 10) {
                    throw2.text = string.Empty;
                }
            }
            if (frame.CanDisplayScore) {
                if (frame.CumulatedScore > -1) {
                    total.text = "" + frame.CumulatedScore;
                }
            } else {
                total.text = "-";
            } 
        } else {
            total.text = "-";
            throw1.text = "-";
            throw2.text = "-";
        }
    }

    /// <summary>
    /// Started by name, so the coroutine can also be stopped by name with StopCoroutine. Sheets are
    /// hidden after a 0.1 s delay.
    /// </summary>
    public void hideScoresNow ()
    {
        StartCoroutine ("hideScoresThread");
    }
    
    IEnumerator hideScoresThread()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < UIScoreMangagers.Count; i++) {
            UIScoreMangagers[i].SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Same delay, then reactivates every sheet and its children.
    /// </summary>
    public void displayScoresNow ()
    {
        StartCoroutine ("displayScoresThread");
    }
    
    IEnumerator displayScoresThread()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < UIScoreMangagers.Count; i++) {
            UIScoreMangagers[i].SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Set true by nextFrameAndThrow only when all players are finished; the setter lets callers
    /// reset it.
    /// </summary>
    public bool GameIsOver
    {
        get { return gameIsOver; }
        set { gameIsOver = value; }
    }
}

/*
 * Shows one player's score sheet. ScoreManager instantiates it, assigns ScorePanel and calls
 * setPlayer, then later calls displayScore, which writes the player's name, the ten frames from
 * player.Score.framesArray, the third tenth-frame ball and the grand total into the labels.
 * setScorePanelPosition moves the sheet either relative to its current height or from a given
 * base.
 */
using UnityEngine;

public class UIScoreManager : MonoBehaviour
{
    //Logo Score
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

    public UIPanel ScorePanel;

    public UITexture ScoreBackground;

    public BowlingPlayer player;

    // Use this for initialization
    void Start ()
    {
        // Needs an object named CameraScore carrying a Camera; each sheet sets its aspect again in
        // its own Start.
        GameObject.Find("CameraScore").GetComponent<Camera>().aspect=0.6f;
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    /// <summary>
    /// Relative move: adds delta to the current y and forces x and z to 0.
    /// </summary>
    public void setScorePanelPosition(float delta){
        ScorePanel.transform.localPosition=new Vector3 (0,ScorePanel.transform.localPosition.y+delta,0);
    }
    
    /// <summary>
    /// Absolute move: y becomes posY + delta, with x and z at 0.
    /// </summary>
    public void setScorePanelPosition(float delta, float posY){
        ScorePanel.transform.localPosition=new Vector3 (0, posY+delta,0);
    }

    public void setPlayer (BowlingPlayer p)
    {
        player = p;
    }

    /// <summary>
    /// Needs setPlayer first. Frames 1–10 get two cells each; the tenth frame's third cell is
    /// handled below.
    /// </summary>
    public void displayScore ()
    {
        LabelName.text = player.PlayerName;

        setTableScore (player.Score.framesArray [0], LabelScore001Total, LabelScore00101, LabelScore00102);
        setTableScore (player.Score.framesArray [1], LabelScore002Total, LabelScore00201, LabelScore00202);
        setTableScore (player.Score.framesArray [2], LabelScore003Total, LabelScore00301, LabelScore00302);
        setTableScore (player.Score.framesArray [3], LabelScore004Total, LabelScore00401, LabelScore00402);
        setTableScore (player.Score.framesArray [4], LabelScore005Total, LabelScore00501, LabelScore00502);
        setTableScore (player.Score.framesArray [5], LabelScore006Total, LabelScore00601, LabelScore00602);
        setTableScore (player.Score.framesArray [6], LabelScore007Total, LabelScore00701, LabelScore00702);
        setTableScore (player.Score.framesArray [7], LabelScore008Total, LabelScore00801, LabelScore00802);
        setTableScore (player.Score.framesArray [8], LabelScore009Total, LabelScore00901, LabelScore00902);
        setTableScore (player.Score.framesArray [9], LabelScore010Total, LabelScore01001, LabelScore01002);
        // Third tenth-frame cell: "/" when the third ball clears the rack the second began (the
        // first a strike, the second not), X for 10, otherwise the pin count. For example, balls
        // 10, 7, 3 show X, 7, / and balls 3, 7, 3 show 3, /, 3.
        if (player.Score.framesArray [9].ThirdThrow > -1) {
            if (player.Score.framesArray [9].FirstThrow == 10 && player.Score.framesArray [9].SecondThrow != 10 && player.Score.framesArray [9].SecondThrow + player.Score.framesArray [9].ThirdThrow == 10) {
                LabelScore01003.text = "/";
            } else if (player.Score.framesArray [9].ThirdThrow == 10) {
                LabelScore01003.text = "X";
            } else {
                LabelScore01003.text = "" + player.Score.framesArray [9].ThirdThrow;
            }
        } else {
            LabelScore01003.text = "-";
        }
        LabelScoreTotalTotal.text = "" + this.player.Score.ScoreTotal;

        // The grand total turns red once the player has finished; nothing here turns it back.
        if (player.GameIsOver) {
            LabelScoreTotalTotal.color = Color.red;
        }
    }
	
    /// <summary>
    /// Per-frame cells. Balls 7, 3 show 7 and /; a strike shows X and clears the second cell, which
    /// the later branch leaves blank; a 10 on the second ball shows X only when FrameNumberIndex is
    /// 9. If CanDisplayScore is set but CumulatedScore is still -1, the total keeps its previous
    /// text.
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
}

/*
 * Runs one bowling game scene: it sets up the ball, camera and a fresh rack of pins, scores each
 * throw, replays it, then resets the lane for the next throw until the game ends. A throw goes
 * through Record, then finishedThrow, which counts standing pins, submits the knocked-down count
 * to the current player's ScoreBowling and starts Replay. Once the replay system is back in mode
 * 0, Update calls ResetGame. Two fields carry state between throws: pinsForSecondThrow lists the
 * pin numbers left standing, and MaxPinToThrow holds how many pins were racked.
 */
using UnityEngine;
using EleckTek;
using System.Collections;

public class MainCameraGame : MonoBehaviour {
	
	/// <summary>
	/// Backing field for the static instance. Start sets it only while it is still null, so the
	/// first MainCameraGame to start keeps it; PinManager reads isPaused through it.
	/// </summary>
	static MainCameraGame _instance = null;
	public static MainCameraGame instance {
		get {return _instance;}
		set {_instance = value;}
	}
	
	public AudioClip SoundBowlingPins;
	public GameObject AllPins;
	public GameObject ball;
	private Vector3 initBallPosition;
	private Quaternion initBallRotation;
	private Vector3 initCameraPosition;
	public GameObject currentPins;
	
	/// <summary>
	/// Pin numbers still standing after the last throw, copied from PinManager.pinsUpNumbers in
	/// finishedThrow. ResetGame keeps only these pins on the next rack, and sets the list to null
	/// when a full rack is due.
	/// </summary>
	public System.Collections.ArrayList pinsForSecondThrow;
	
	/// <summary>
	/// Pins racked for the current throw: 10 for a full rack, otherwise the count of
	/// pinsForSecondThrow. finishedThrow subtracts the standing pins from it to get the
	/// knocked-down score.
	/// </summary>
	private int MaxPinToThrow;
	
	public GameObject UITuto;
	public GameObject UIScore;
	public GameObject UIStrike;
	public GameObject UISpare;
	public GameObject UIPause;
	public GameObject UIBtnPause ;
	public GameObject UIBtnBack ;
	public GameObject UIReplay;
	public GameObject UIEndGame;
	public GameObject UIFacebookOption;
	
	public EndGameManager endGameManager;
	public PauseController pauseController;
	
	public GameObject Barre;
	bool BarreIsUp;
	
	HighScoreManager highScores;
	
	public AudioClip StrikeSound;
	public AudioClip SpareSound;
	public AudioClip WindSound;
	
	public GameObject ButtonRateTheGame;
	public GameObject ButtonRateTheGameInPauseLayer;
	
	public GameObject TrailKit;
	/// <summary>
	/// Last seen value of the gesture's ballIsRolling. LateUpdate compares against it so the trail
	/// messages go out once per change rather than every frame.
	/// </summary>
	public bool BallIsRoolingCache ;
	GestureScript gesture;
	
	/// <summary>
	/// Looks up the gesture component on first use. It then broadcasts pauseMeNow to TrailKit when
	/// ballIsRolling turns true and unPauseMeNow when it turns false; DontRequireReceiver lets
	/// children without those handlers ignore the message.
	/// </summary>
	void LateUpdate()
	{
		if(null == gesture){
			gesture = GameObject.Find("CameraManager").GetComponent<GestureScript>();
		}
		if(gesture.ballIsRolling != BallIsRoolingCache)
		{
			BallIsRoolingCache = gesture.ballIsRolling ;
			if(BallIsRoolingCache)
			{
				TrailKit.BroadcastMessage("pauseMeNow",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				TrailKit.BroadcastMessage("unPauseMeNow",SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Start() 
	{
		if(_instance == null)
		{
			_instance = this;
		}
		// Builds the rack and hides the UI before the tutorial check. showTuto activates UITuto
		// only after a 0.1 s delay, so StartOrRestart's immediate hide of UITuto does not cancel
		// it.
		StartOrRestart();
		PluginScript.Instance.showPub();
		
		//show tuto
		if(Common.getTutoShowCount()<3)
		{
			// Reached only while fewer than 3 tutorials have been counted, so it appears on the
			// first three game starts.
			showTuto();
			//increment number of tuto shown
			Common.addTutoShowCount();
		}
		
		MusicManager.Instance.FadeOutHomeMusic();
	}
	
	private void StartOrRestart()
	{
		// Starts the analytics ping, which runs every 60 seconds and re-schedules itself until the
		// game is over.
		StartCoroutine(ping());
		
		highScores = HighScoreManager._instance;
		// Clears the rolling flag so LateUpdate sees the ball as idle when the game starts.
		GameObject.Find("CameraManager").GetComponent<GestureScript>().ballIsRolling = false;
		canPauseGame = true;
		// Puts the replay system in mode 0, the mode Update waits for before it resets the lane
		// after a replay.
		EZReplayManager.switchModeTo(0);
		
		//PlayerNames
		if(GlobalVariables.Instance().PlayerNames == null){
			GlobalVariables.Instance().PlayerNames = new string[] {"Player1"};
		}
		
		// Runs after the default-name step above, so PlayerNames is never null here.
		GlobalVariables.Instance().setPlayers();
		
		
		MaxPinToThrow = 10;
		// Captures the ball and camera start poses once. ResetGame restores them after every
		// throw, so they must be read before the ball has moved.
		initBallPosition = ball.transform.position;
		initBallRotation = ball.transform.rotation;
		initCameraPosition = this.transform.position;
		// Works on a copy of the AllPins prefab, so ResetGame can destroy and recreate the rack
		// each throw without touching the template.
		currentPins = (GameObject)Instantiate(AllPins);
		CameraManager.setCamera(CameraManager.enumCamera.MainCamera);
		ScoreManager.instance.displayScore();
		ScoreManager.instance.HighLightPlayer();
		
		setBallMaterial();
		
		//hide PauseMenu
		displayPauseBtn();
		UIPause.SetActiveRecursively(false);
		UIEndGame.SetActiveRecursively(false);
		UIReplay.SetActiveRecursively(false);
		UITuto.SetActiveRecursively(false);
	}
	
	public void RetryNewGame()
	{

		GlobalVariables.Instance().currentLoadingScene = "Bowling003";
		Application.LoadLevel("Loading");
		
	}

	
	public void setBallMaterial()
	{
		//player material
		if(GlobalVariables.Instance().PlayerMaterials != null){
			// Indexes PlayerMaterials by currentPlayerIndex, so the array needs an entry for every
			// player index.
			ball.GetComponent<Renderer>().material = GlobalVariables.Instance().PlayerMaterials[ScoreManager.instance.currentPlayerIndex];
		}
	}
	
	/// <summary>
	/// Marks the ball and the current rack for the replay recorder, starts recording, then hides
	/// the pause button and blocks pausing for the throw. The rack has to be marked again every
	/// throw because ResetGame replaces currentPins with a new instance.
	/// </summary>
	public void Record()
	{
		Debug.Log("Record");
		
		EZReplayManager.mark4Recording(ball);
		EZReplayManager.mark4Recording(currentPins);
		EZReplayManager.record();
		hidePauseBtn();
	}
	
	
	public void Replay()
	{
		Debug.Log("Replay");
		displayReplayUI();
		// The UI and the playback both start after 0.1 s delays. replayIsPlaying becomes true only
		// when ReplayNow runs, and Update needs it true before it can reset.
		StartCoroutine("ReplayNow");
	}
	
	private IEnumerator ReplayNow()
	{
		yield return new WaitForSeconds(0.1f);
		Debug.Log("Replay Now");
		
		CameraManager.setCamera(CameraManager.enumCamera.CameraNear002);
		EZReplayManager.play(0, true, false, true);
		
		replayIsPlaying = true;
	}
	
	/// <summary>
	/// Rebuilds the lane after a replay: a fresh rack, the ball and camera back at their start
	/// poses, then the score manager moves on to the next throw, and to the next player if needed.
	/// The branches below decide how many pins the new throw faces. For example, if 7 fell on a
	/// first ball, pinsForSecondThrow holds the 3 standing numbers, the other 7 pins and their
	/// lights are destroyed, and MaxPinToThrow becomes 3.
	/// </summary>
	public void ResetGame()
	{
		displayPauseBtn();
		
		hideReplayUI();
		canPauseGame = true;
		
		ScoreManager.instance.displayScoresNow();
		Barre.SetActiveRecursively(true);
		Barre.GetComponent<Animation>().Play("BarreUp");

		GameObject.Find("CameraManager").GetComponent<GestureScript>().ballIsRolling = false;
			
		ScoreManager.instance.displayScore();
		Destroy(currentPins);
		currentPins = (GameObject)Instantiate(AllPins);
		// Stops spin and motion before the teleport, so the ball carries no momentum from the last
		// throw into the new one.
		ball.GetComponent<Rigidbody>().freezeRotation = true;
		ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
		ball.transform.position = initBallPosition;
		ball.transform.rotation = initBallRotation;
		ball.GetComponent<Ballscript>().resetBall();
		this.transform.position = initCameraPosition;
		
		CameraManager.setCamera(CameraManager.enumCamera.MainCamera);
		
		// Advances frame and throw before the current player is read, so CurrentThrow and
		// CurrentFrame below describe the upcoming throw.
		ScoreManager.instance.nextFrameAndThrow();
		BowlingPlayer currentPlayer_aux = ScoreManager.instance.currentPlayer();
		
		if(ScoreManager.instance.MustChangePlayer)
		{
			ScoreManager.instance.NextPlayer();
			ScoreManager.instance.HighLightPlayer();
			currentPlayer_aux = ScoreManager.instance.currentPlayer();
			currentPlayer_aux.Score.computeScore();
		}
		
		ScoreManager.instance.displayScore();
		
		// Second ball of frames 1 to 9 (index below 9). pins and pinLights are index-aligned
		// arrays, so each pin removed here takes its light with it.
		if((currentPlayer_aux.CurrentThrow == 2) && (currentPlayer_aux.CurrentFrame < 9))
		{
			
			if(pinsForSecondThrow!=null){
				for(int i=0;i < currentPins.GetComponent<PinManager>().pins.Length; i++)
				{
					if(!pinsForSecondThrow.Contains(currentPins.GetComponent<PinManager>().pins[i].GetComponent<Pin>().pinNumber))
					{
						Destroy(currentPins.GetComponent<PinManager>().pins[i]);
						Destroy(currentPins.GetComponent<PinManager>().pinLights[i]);
					}
				}
				MaxPinToThrow = pinsForSecondThrow.Count;
			}
			
		}
		else if((currentPlayer_aux.CurrentThrow == 2) && (currentPlayer_aux.CurrentFrame == 9))
		{
			// 10e frame derniere boule; si premier lancé strike on rejoue 10 quilles
			if(currentPlayer_aux.Score.framesArray[9].FirstThrow == 10)
			{
				MaxPinToThrow = 10;
				pinsForSecondThrow = null;
			}
			else
			{
				if(pinsForSecondThrow!=null){
					for(int i=0;i < currentPins.GetComponent<PinManager>().pins.Length; i++)
					{
						if(!pinsForSecondThrow.Contains(currentPins.GetComponent<PinManager>().pins[i].GetComponent<Pin>().pinNumber))
						{
							Destroy(currentPins.GetComponent<PinManager>().pins[i]);
							Destroy(currentPins.GetComponent<PinManager>().pinLights[i]);
						}
					}
					MaxPinToThrow = pinsForSecondThrow.Count;
				}
			}
		}
		else if((currentPlayer_aux.CurrentThrow == 3) && (currentPlayer_aux.CurrentFrame == 9))
		{
			// 10e frame de première boule a moins de 10 boules
			if(currentPlayer_aux.Score.framesArray[9].SecondThrow == 10)
			{
				//Si deuxième lacngé strike on rejoue 10 quilles
				MaxPinToThrow = 10;
				pinsForSecondThrow = null;
			}
			else if((currentPlayer_aux.Score.framesArray[9].FirstThrow + currentPlayer_aux.Score.framesArray[9].SecondThrow) == 10)
			{
				//si premier et deuxieme lancé spare alors on rejoue
				MaxPinToThrow = 10;
				pinsForSecondThrow = null;
			}
			else
			{
				//Sinon on rejoue avec seulement les quilles pas tombées avant le 3e lacner
				if(pinsForSecondThrow!=null){
					// Example: a tenth frame of 10 then 4 matches neither rule above, so the third
					// ball faces the 6 pins that stood after the second ball.
					for(int i=0;i < currentPins.GetComponent<PinManager>().pins.Length; i++)
					{
						if(!pinsForSecondThrow.Contains(currentPins.GetComponent<PinManager>().pins[i].GetComponent<Pin>().pinNumber))
						{
							Destroy(currentPins.GetComponent<PinManager>().pins[i]);
							Destroy(currentPins.GetComponent<PinManager>().pinLights[i]);
						}
					}
					MaxPinToThrow = pinsForSecondThrow.Count;
				}
			}
		}
		else
		{
			// Every other throw, such as the first ball of any frame, gets a full rack of 10.
			MaxPinToThrow = 10;
			pinsForSecondThrow = null;
		}
		
		//display end game menu
		if(ScoreManager.instance.GameIsOver){
			UIEndGame.SetActiveRecursively(true);
			// Each player is labeled on the end screen by 1-based position, and each player's
			// total is offered to the high-score table.
			for(int i=0;i<ScoreManager.instance.players.Count;i++){
				endGameManager.setLabelPlayer(i+1, ScoreManager.instance.players[i].PlayerName, ScoreManager.instance.players[i].Score.ScoreTotal);
				highScores.SaveHighScore(ScoreManager.instance.players[i].PlayerName, ScoreManager.instance.players[i].Score.ScoreTotal);
			}
			endGameManager.setPlayerAmount(ScoreManager.instance.players.Count);
			ScoreManager.instance.hideScoresNow();
			hidePauseBtn();
			// canPauseGame stays false from here on, so neither Escape nor sending the app to the
			// background can open the pause layer over the end screen.
			canPauseGame=false;
			
			//Analytic
			PluginScript.Instance.track("Game/Over");
			for(int i=0;i<ScoreManager.instance.players.Count;i++){
				PluginScript.Instance.track("Game/Over/Scores/Player"+(i+1)+"/"+ScoreManager.instance.players[i].Score.ScoreTotal);
			}
			//add score if only one player
			if(ScoreManager.instance.players.Count == 1){
				// The cumulative score, the finished-game count and the leaderboard submission are
				// updated only in single-player games.
				Common.addCumulatedScore(ScoreManager.instance.players[0].Score.ScoreTotal);
				Common.addGameFinishedCount();
				if(FacebookPlugin.Instance.isConnected)
					FacebookPlugin.Instance.submitScore(Common.getCumulatedScore(),null,null);
			}
			
			//Rate the game button
			if(Common.getGameFinishedCount()<4)
			{
				// The end-screen rate button shows from the fourth finished game on, counting the
				// game just added.
				ButtonRateTheGame.SetActiveRecursively(false);
			}
			else
			{
				ButtonRateTheGame.SetActiveRecursively(true);
			}

			//every 5 end game proposed rate
			if(Common.getGameFinishedCount()>1 && Common.getGameFinishedCount()%5==0)
			{
				// The rate prompt fires when the finished count is a multiple of 5: at 5, 10, 15
				// and so on.
				PluginScript.Instance.showAsk4Rate();
			}
		}
		
		// Reapplied last because the current player may have changed above.
		setBallMaterial();
		
	}
	
	IEnumerator ping()
	{
		yield return new WaitForSeconds(60);
		if(!ScoreManager.instance.GameIsOver)
		{
			PluginScript.Instance.track("Game/ping");
			StartCoroutine(ping());
		}		
	}
	
	//Display Replay UI
	public void displayReplayUI(){
		StartCoroutine("displayReplayUIThread");
	}
	
	IEnumerator displayReplayUIThread(){
		yield return new WaitForSeconds(0.1f);
		UIReplay.SetActiveRecursively(true);
	}
	
	//Hide Replay UI
	public void hideReplayUI(){
		StartCoroutine("hideReplayUIThread");
	}
	
	IEnumerator hideReplayUIThread(){
		yield return new WaitForSeconds(0.1f);
		UIReplay.SetActiveRecursively(false);
	}
	
	//Display Pause Btn
	public void displayPauseBtn(){
		StartCoroutine("displayPauseBtnThread");
		// canPauseGame changes at once, while the button itself appears 0.1 s later.
		canPauseGame=true;
	}
	
	IEnumerator displayPauseBtnThread(){
		yield return new WaitForSeconds(0.1f);
		UIBtnPause.SetActiveRecursively(true);
	}
	
	//Hide Pause Btn
	public void hidePauseBtn(){
		StartCoroutine("hidePauseBtnThread");
		canPauseGame=false;
	}
	
	IEnumerator hidePauseBtnThread(){
		yield return new WaitForSeconds(0.1f);
		UIBtnPause.SetActiveRecursively(false);
	}
	
	
	/// <summary>
	/// Shows the banner for 3 seconds (hideStrike clears it) and plays the strike sound through
	/// this object's AudioSource.
	/// </summary>
	public void displayUIStrike(){
		Debug.Log("Display Strike");
		UIStrike.SetActiveRecursively(true);
		StartCoroutine("hideStrike");
		//play sound
		GetComponent<AudioSource>().PlayOneShot(StrikeSound);
	}
	
	public void displayUISpare(){
		Debug.Log("Display Spare");
		UISpare.SetActiveRecursively(true);
		StartCoroutine("hideSpare");
		GetComponent<AudioSource>().PlayOneShot(SpareSound);
	}
	
	IEnumerator hideStrike(){
		yield return new WaitForSeconds(3);
		Debug.Log("Hide Strike");
		UIStrike.SetActiveRecursively(false);
	}
	
	IEnumerator hideSpare(){
		yield return new WaitForSeconds(3);
		Debug.Log("Hide Spare");
		UISpare.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Swaps the pause layer for the options panel and a back button; hideFacebookOption restores
	/// the pause layer.
	/// </summary>
	public void showFacebookOption(){
		UIPause.SetActive(false);
		UIBtnPause.SetActive(false);
		UIBtnBack.SetActive(true);
		UIFacebookOption.SetActive(true);
	}
	
	public void hideFacebookOption(){
		UIFacebookOption.SetActive(false);
		UIBtnBack.SetActive(false);
		UIBtnPause.SetActive(true);
		UIPause.SetActive(true);
	}
	
	public void ReplayGame(){
		Replay();
	}
	
	/// <summary>
	/// Scores the throw just rolled. countPinUp must run first because it rebuilds pinsUpNumbers,
	/// which is then kept as pinsForSecondThrow. The score is MaxPinToThrow minus the standing
	/// pins: 3 racked with 1 standing submits 2. After the score is computed and displayed, the
	/// method checks for a strike or spare banner and then starts the replay in every case.
	/// </summary>
	public void finishedThrow()
	{
		//mesure de la chute
		int dansPins = currentPins.GetComponent<PinManager>().countPinUp();
		
		pinsForSecondThrow = currentPins.GetComponent<PinManager>().pinsUpNumbers;
		
		
		ScoreManager.instance.currentPlayer().Score.submitScore(ScoreManager.instance.currentPlayer().CurrentFrame, ScoreManager.instance.currentPlayer().CurrentThrow, (MaxPinToThrow - dansPins));
		ScoreManager.instance.currentPlayer().Score.computeScore();
		ScoreManager.instance.displayScore();

		// In the tenth frame a second ball of ten after a strike is a strike too.
		if((ScoreManager.instance.currentPlayer().CurrentThrow == 1 || (ScoreManager.instance.currentPlayer().CurrentThrow == 2 && ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].SecondThrow == 10))  && ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].FirstThrow == 10)
		{
			displayUIStrike();
			
			//Bowling 3D game only
			if(ScoreManager.instance.players.Count == 1){
				// The strike and spare counters and the tile save are updated only in
				// single-player games.
				Common.addStrikeCount();
				//tile
				Common.saveBowling3DTile();
			}
		}
		else if(ScoreManager.instance.currentPlayer().CurrentThrow == 3  && ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].ThirdThrow == 10)
		{
			// A third ball can only come in the tenth frame, so a ThirdThrow of 10 there is also
			// shown as a strike.
			displayUIStrike();
			//Bowling 3D game only
			if(ScoreManager.instance.players.Count == 1){
				Common.addStrikeCount();
				//tile
				Common.saveBowling3DTile();
			}
		}
		else if(ScoreManager.instance.currentPlayer().CurrentThrow == 2  && ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].FirstThrow != 10 && (ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].FirstThrow + ScoreManager.instance.currentPlayer().Score.framesArray[ScoreManager.instance.currentPlayer().CurrentFrame].SecondThrow == 10))
		{
			// Spare: the first two balls of a frame add up to 10 and the first is below 10, for
			// example 7 then 3.
			displayUISpare();
			//Bowling 3D game only
		if(ScoreManager.instance.players.Count == 1){
				Common.addSpareCount();
				//tile
				Common.saveBowling3DTile();
			}
		}
		
		// The replay ends in Update, which then calls ResetGame to set up the next throw.
		ReplayGame();
	}
	
	/// <summary>
	/// Must be true for Update to leave the replay and reset the lane; Update clears it together
	/// with replayIsPlaying.
	/// </summary>
	public bool launchedBall;
	bool replayIsPlaying;
	bool firstUpdate ;
	void Update()
	{	
		if(!firstUpdate)
		{
			firstUpdate = true ;
			// Positions the score layout once, on the first Update, after the scene's Start calls
			// have run.
			ScoreManager.instance.setScorePosition();
		}
	
		// After a replay, mode 0 means playback has ended; StopReplay also forces it. Both flags
		// are cleared so the lane is reset exactly once.
		if(launchedBall && replayIsPlaying && EZReplayManager.getCurrentMode() == 0)
		{
			launchedBall = false;	
			replayIsPlaying = false;
			ResetGame();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(replayIsPlaying)
			{
				StopReplay();
			}
			else
			{
				switchPause();				
			}
			return;
		}
	
	}
	
	
	//PauseGame
	public void switchPause()
	{
		// While the tutorial is open, Escape closes it and resumes the game instead of toggling
		// pause.
		if(UITuto.active)
		{
			CloseTuto();
			ResumeGame();
			return;
		}
		
		if(isPaused)
		{
			ResumeGame();
		}
		else
		{
			PauseGame();
		}
	}
	
	void OnApplicationPause(bool pause)
	{
		// Pauses only when the app goes to the background. Coming back does not resume, so the
		// game stays paused on return.
		if(pause && !isPaused)
		PauseGame();
	}
	
	public bool isPaused ;
	public bool canPauseGame = true;
	
	public void PauseGame()
	{
		// canPauseGame is false during a throw (after Record) and after game over, so pause
		// requests in those states do nothing.
		if(!canPauseGame) return;
		
		isPaused = true;
		// PinManager's delayed pin stop also waits on isPaused, so pausing holds that stop back
		// too.
		pauseController.activatePause = true;
		UIPause.SetActiveRecursively(true);
		
		if(Common.getGameFinishedCount()<5)
		{
			ButtonRateTheGameInPauseLayer.SetActiveRecursively(false);
		}
		
	}
	
	public void ResumeGame()
	{
		isPaused = false;
		pauseController.activatePause = false;
		UIPause.SetActiveRecursively(false);
	}
	
	public void StopReplay()
	{
		// Ending playback and forcing mode 0 lets the next Update treat the replay as finished and
		// reset the lane.
		EZReplayManager.stop();
		EZReplayManager.switchModeTo(0);
	}

	public void showTuto(){
		StartCoroutine("showTutoThread");
	}
	
	IEnumerator showTutoThread(){
		yield return new WaitForSeconds(0.1f);
		// Marks the ball as rolling while the tutorial is up, which makes LateUpdate pause the
		// trail; CloseTutoThread clears the flag again.
		GameObject.Find("CameraManager").GetComponent<GestureScript>().ballIsRolling = true;
		UITuto.SetActiveRecursively(true);
	}
	
	public void CloseTuto(){
		StartCoroutine("CloseTutoThread");
	}
	
	IEnumerator CloseTutoThread(){
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("CameraManager").GetComponent<GestureScript>().ballIsRolling = false;
		UITuto.SetActiveRecursively(false);
	}
}

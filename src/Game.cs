/*
 * Runs one gameplay scene. Start looks up HUD objects and dialogs by name, subscribes to button
 * and animation events, loads the saved cash, and sets a countdown from 5:1 and the starting
 * lives. Each frame, in career mode while the pause button is visible, Update ends the run on a
 * traffic collision or when the countdown runs out, through the game-over dialog and
 * MissionFailed. MissionComplete saves cash and unlocked levels, then shows success either
 * directly or after the chase animation event calls showGameOver. Restart and next reload the
 * scene and rely on the static GameConstants to carry the level number across loads.
 */
using System;
using System.Collections;
using UnityEngine;

public class Game : MonoBehaviour
{
	
	/// <summary>
	/// Countdown state. mm holds whole minutes left, and ss is a seconds budget that CalculateTime
	/// raises by 60 for each minute used up. seconds holds the timer's elapsed count, so the
	/// seconds shown are ss minus seconds.
	/// </summary>
	int ss;
	int mm;
	int seconds;
	public GameObject RaceButton;
	public GameObject BrakeButton;
	public GameObject MapCamera;
	TextMesh text_gametime;
	TextMesh text_gamecash;
	
	TextMesh LevelNo;

	private int currentCash;

	public  Transform sc1;
	public  Transform sc2;
	public  Transform sc3;
	public  Transform sc4;

	/// <summary>
	/// This is the clone made by CreateTimer in Start; the restart and next handlers reset it.
	/// </summary>
	private Timer gameTimer;
	
	// Miscellaneous
	private  Camera mapHudCamera;
	
	
	// Dialogs
	private PauseDialog pauseDialog;
	private GameOverDialog gameoverDialog;
	
	private  DialogButton pauseButton;
	private  DialogButton sirenButton;
	private  GameObject siren;
	
	private  DialogButton headLightsButton;
	private  GameObject headLights;
	
	private  GameObject Controllers;
	
	private  GameObject[] paths;
	
	// Objectives Dialog
	private  ObjectiveDialog objectivesDialog;
	
	//Rate Us Dialog
	private RateUsDialog rateUsDialog;
	
	// Mission Dialog
	private MissionStatDialog missionDialog;
	
	public  GameObject policeAnimation;
	
	private DetectThiefScript DetectThiefScriptObj;
	
	private GameObject ButtonSoundObject;
	
	private GameObject LivesTextObject;
	
	void Start ()
	{
		
		Debug.Log("Game Play me aa gya h");
		GoogleAnalyticsV4.getInstance().LogScreen("In GamePlay");
		
		// LOAD ADS NOW
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) != 1)
		{
			// Runs only when the remove-ads preference is not 1; a missing key reads as 0, so ads
			// stay on by default.
			MoPubAds.hideBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		}
		
		// The animation object is looked up by tag only when none was assigned in the Inspector,
		// then hidden until MissionComplete shows it.
		if (policeAnimation == null) {
			Debug.Log("Finding PAnimation");
				policeAnimation = GameObject.FindGameObjectWithTag("ChaseAnimation");
				policeAnimation.SetActive(false);
		}

		LevelNo = GameObject.Find("LevelNo").GetComponent<TextMesh>();
		
		// levelNo is 0-based, so index 0 shows as Level 1.
		LevelNo.text = "Level "+(GameConstants.levelNo+1);
		
		// Reset zeroes totalCash and clears game-over flags the static class keeps from the
		// previous load; the saved total is read back further down, so that read must stay after
		// this call.
		GameConstants.Reset();
		
		// The animation-finished handler ends the longer success path of MissionComplete for
		// levels 5 and up; OnDisable removes both static subscriptions so a reloaded scene does
		// not leave this instance subscribed.
		AnimationManager.PoliceAnimationFinished += new Action (showGameOver);
		Point.DropPoint += new Action<GameObject> (this.SetPositionOnAnimationByDropPoint);
		
		missionDialog = GameObject.Find("MissionStatDialog").GetComponent<MissionStatDialog>();
		missionDialog.OnCompleteEvent += new Action<GameObject>(this.OnDialougComplete);
		
		// Restores normal speed in case a previous scene left time paused or slowed.
		Time.timeScale = 1;
		
		// PAUSE BUTTON
		pauseButton = GameObject.Find("PauseButton").GetComponent<DialogButton>();
		pauseButton.TouchDown_Click_Event += new Action<GameObject>(this.PauseButtonClickListener);
		
		// SIREN BUTTON
		siren = GameObject.Find("SirenS");
		sirenButton = GameObject.Find("SirenButton").GetComponent<DialogButton>();
		sirenButton.TouchBegin_Click_Event += new Action<GameObject>(this.SirenButtonClickListener);
		
		headLightsButton = GameObject.Find("headLightsButton").GetComponent<DialogButton>();
		headLightsButton.TouchDown_Click_Event += new Action<GameObject>(this.HeadLightButtonClickListener);
		
		headLights =GameObject.Find("HeadLight");
		
		// PAUSE DIALOG
		pauseDialog = GameObject.Find("PauseDialog").GetComponent<PauseDialog>();
		pauseDialog.ResumeButton.TouchDown_Click_Event += new Action<GameObject>(this.ResumeButtonClickListener);
		pauseDialog.RestartButton.TouchDown_Click_Event += new Action<GameObject>(this.RestartButtonClickListener);
		pauseDialog.HomeButton.TouchDown_Click_Event += new Action<GameObject>(this.PauseHomeButtonClickListener);
		// Hidden only after its handlers are attached, because GameObject.Find above only finds
		// active objects.
		pauseDialog.SetActive(false);
		
		Controllers = GameObject.Find("Controller");
		
		
		// GAME OVER DIALOG
		gameoverDialog = GameObject.Find("GameOverDialog").GetComponent<GameOverDialog>();
		gameoverDialog.RestartButton.TouchDown_Click_Event += new Action<GameObject>(this.RestartButtonClickListener);
		gameoverDialog.NextButton.TouchDown_Click_Event += new Action<GameObject>(this.NextButtonClickListener);
		gameoverDialog.HomeButton.TouchDown_Click_Event += new Action<GameObject>(this.HomeButtonClickListener);
		gameoverDialog.SetActive(false);
		
		
		//RATE US
		rateUsDialog = GameObject.Find("RateUsDialog").GetComponent<RateUsDialog>();
		rateUsDialog.RateUsButton.TouchDown_Click_Event += new Action<GameObject>(this.RateusButton_OnClickListener);
		rateUsDialog.RateLaterButton.TouchDown_Click_Event += new Action<GameObject>(this.RateLaterButton_OnClickListener);
		rateUsDialog.SetActive(false);
		
		// TEXTS
		text_gametime = GameObject.Find("text_gametime").GetComponent<TextMesh>();
		text_gamecash = GameObject.Find("text_gamecash").GetComponent<TextMesh>();
		
		// Makes the Black object's material fully transparent.
		GameObject.Find("Black").renderer.material.color = new Color(0f,0f,0f,0f);
		
		
		/*** YOU CAN MODIFY FOLLOWING TWO VALUES ***/
		mm = 5; ss = 1;
		
		GameConstants.totalCash = PlayerPrefs.GetInt("totalcash",0);
		// Shows the saved total only until Update, in career mode, replaces it with currentCash
		// each frame.
		text_gamecash.text =  GameConstants.totalCash+"";
		
		currentCash = 0;
		
		// Trace of the countdown set just above: with mm 5 and ss 1, Update first shows 5:1.
		gameTimer = CreateTimer(4);
		gameTimer.StartTimer();
		
		// MAP HUD CAMERA
		mapHudCamera = GameObject.Find("Map HUD Camera").GetComponent<Camera>();
		mapHudCamera.enabled = false;
		
		objectivesDialog = GameObject.Find("ObjectiveDialog").GetComponent<ObjectiveDialog>();
		objectivesDialog.SetActive(true);
		
		// Calling the cross handler directly enables the map camera, hides the objectives dialog
		// and sets time scale 1, so play starts unpaused with the mission dialog shown next.
		CrossButtonClick(null);
		
		showObjectivesFirstTime();
		
		DetectThiefScriptObj = gameObject.transform.GetComponent<DetectThiefScript>();
		
		
		ButtonSoundObject = GameObject.Find("ButtonSoundObject");
		
		LivesTextObject = GameObject.Find("LivesText");
		
		// Starting lives by 0-based levelNo: level 0 hides the lives bar, 1 to 4 start with 3, 5
		// to 8 with 2, and every later level with 1.
		if(GameConstants.levelNo == 0)
		{
			GameObject.Find("livesBarBgObject").SetActive(false);
			LivesTextObject.SetActive(false);
		}
		else if(GameConstants.levelNo == 1 || GameConstants.levelNo == 2 || GameConstants.levelNo == 3 || GameConstants.levelNo == 4)
		{
			LivesTextObject.SetActive(true);
			LivesTextObject.GetComponent<TextMesh>().text = 3+"";
		}
		else if(GameConstants.levelNo == 5 || GameConstants.levelNo == 6 || GameConstants.levelNo == 7 || GameConstants.levelNo == 8)
		{
			LivesTextObject.SetActive(true);
			LivesTextObject.GetComponent<TextMesh>().text = 2+"";
		}
		else
		{
			LivesTextObject.SetActive(true);
			LivesTextObject.GetComponent<TextMesh>().text = 1 +"";
		}
		
		
			
	}
	
	
	/// <summary>
	/// Shows the objective title from the Objectives object and freezes play with time scale 0 and
	/// controllers off; the cross button handler it attaches undoes both.
	/// </summary>
	public void ShowObjectiveDialog()
	{
		Objectives objData =   GameObject.Find("Objectives").GetComponent<Objectives>();
		
		objectivesDialog.CrossButton.TouchDown_Click_Event += new Action<GameObject>(this.CrossButtonClick);
		objectivesDialog.SetText(objData.GetObjectiveTitle());
		Controllers.SetActive(false);
		Time.timeScale = 0;
	}
	
	public void SetPositionOnAnimationByDropPoint(GameObject obj){
	}
	
	/// <summary>
	/// Maps the 1-based level to a mission line; levels past 15 fall to the default and keep
	/// tempText empty.
	/// </summary>
	public void showObjectivesFirstTime()
	{
		missionDialog.SetActive(true);
		string tempText = string.Empty;
		int level = GameConstants.levelNo+1;
		switch(level)
		{
		case 1:
			tempText = "Go to destination to pick police partner.";
			break;
		case 2:
			tempText ="Refuel The Police Car";
			break;
		case 3:
			tempText = "Fix the Police Car at Repair Shop";
				break;
		case 4:
			tempText = "Pick The Police Partner";
				break;
		case 5:
			tempText = "Pick The Police Partner";
				break;
		case 6:
			tempText = "Chase the thief car ! Hurry Up !";
				break;
		case 7:
			tempText = "Refuel The Police Car";
				break;
		case 8:
			tempText = "Fix the Police Car at Repair Shop";
				break;
		case 9:
			tempText = "Refuel The Police Car";
				break;
		case 10:
			tempText = "Pick The Police Partner";
				break;
		case 11:
			tempText = "Pick The Police Partner";
				break;
		case 12:
			tempText = "Pick The Police Partner";
				break;
		case 13:
			tempText = "Go to The Service Station";
				break;
		case 14:
			tempText = "Pick The Partner";
				break;
		case 15:
			tempText = "Pick The Partner";
				break;
		default:
			break;
		}
		missionDialog.ShowCurrentObjective(tempText);
	}
	
	
	private void OnDialougComplete(GameObject sender)
	{
	}
	
	
	
	public  void CrossButtonClick(GameObject sender){
		mapHudCamera.enabled = true;
		objectivesDialog.SetActive(false);
		Controllers.SetActive(true);
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Adds to the cash earned this run and shows it, as Update does.
	/// </summary>
	public void SetCash(int cash)
	{
		currentCash  = currentCash +  cash;
		text_gamecash.text =  currentCash+"";
	}
	/// <summary>
	/// Both checks run only while the game is not over, the pause button is active and the mode is
	/// career. A traffic collision fails the level with code 2, and the countdown reaching zero
	/// fails it with code 1. Setting isGameOver in the first block stops the second from also
	/// firing in the same frame.
	/// </summary>
	void Update()
	{ 
		if(!GameConstants.isGameOver && pauseButton.gameObject.activeSelf && GameConstants.CurrentGameMode == GameMode.CareerMode && DetectThiefScriptObj.isTrafficCollided)
		{
			Controllers.SetActive(false);
			GameConstants.isGameOver = true;
			
			// Time since load becomes minutes:seconds without zero padding; for example, 125 s
			// gives 2:5.
			int totalTime =(int)Time.timeSinceLevelLoad;
			int Seconds = totalTime % 60;
			int Minutes = totalTime / 60;
			string MyTotalTime = Minutes +":"+Seconds;
			Debug.Log("Total Time Consumed = "+MyTotalTime);
			
			gameoverDialog.time.text = MyTotalTime;
			
			gameoverDialog.cash.text = currentCash+"";
			gameoverDialog.ShowLevelFailed(2,this.gameObject);
			
			// The dialog's timeoncomplete step runs 3 seconds later, in scaled time.
			StartCoroutine (timeoncomplete (3f));
			
			MissionFailed();
		}
		
		if(!GameConstants.isGameOver && pauseButton.gameObject.activeSelf && GameConstants.CurrentGameMode == GameMode.CareerMode)
		{
			CalculateTime();
			// Trace with mm 5 and ss 1: at elapsed 0 the label reads 5:1. At elapsed 1,
			// CalculateTime turns ss into 61 and mm into 4, so it reads 4:60.
			text_gametime.text = mm+":"+(ss-seconds);
			text_gamecash.text = currentCash+"";
			// True only once mm is 0, because CalculateTime borrows a minute whenever one is left;
			// with mm at 0, the sum is just the seconds left.
			if(mm + (ss-seconds) <= 0)
			{
				Controllers.SetActive(false);
				GameConstants.isGameOver = true;
				// Copies the countdown label, which MissionFailed then overwrites with the time
				// since load, after this line and the cash line set the dialog.
				gameoverDialog.time.text = text_gametime.text+"";
				gameoverDialog.cash.text = currentCash+"";
				gameoverDialog.ShowLevelFailed(1,this.gameObject);
				
				StartCoroutine (timeoncomplete (3f));
				
				MissionFailed();
			}
		}
	}
	
	IEnumerator timeoncomplete(float time)
	{
		yield return new WaitForSeconds(time);
		gameoverDialog.timeoncomplete();
	}
	
	/// <summary>
	/// When the remaining seconds reach 0 and a minute is left, one minute becomes 60 more
	/// seconds, also when a frame skips past zero.
	/// </summary>
	public void CalculateTime(){
		seconds = gameTimer.GetElapsedTime();
		// With mm at 0 nothing changes, leaving the remaining seconds at zero or below for
		// Update's end check.
		if(ss-seconds <= 0){
			if(mm!=0){
				ss+=60; mm--;
			}
			else
			  return;
		}
	}
	
	/// <summary>
	/// The new total is saved on every success; the unlocked count only rises.
	/// </summary>
	public  void MissionComplete(){
		GameConstants.totalCash = GameConstants.totalCash+currentCash;
		Debug.Log("Total Cash on Mission Complete = "+GameConstants.totalCash);
		Objectives objData =   GameObject.Find("Objectives").GetComponent<Objectives>();
		objData.NextLevel();
		// Set before the animation so Update stops both failure checks.
		GameConstants.isGameOver = true;
		
		
		// Stores the 1-based number of the level just won; for example, winning levelNo 2 raises
		// unlockedlevels to 3 unless it is already higher.
		int levels = GameConstants.levelNo+1;
		if(PlayerPrefs.GetInt("unlockedlevels") < levels){
			PlayerPrefs.SetInt("unlockedlevels",levels);
		}
		PlayerPrefs.SetInt("totalcash",GameConstants.totalCash);
		PlayerPrefs.Save();
		


			Controllers.SetActive(false);
			Debug.Log("loaded Level: "+GameConstants.levelNo);
			policeAnimation.SetActive(true);
			// Plays the chase animation at 0.3 speed; showGameOver sets it back to 1.
			Time.timeScale = 0.3f;
				int level = GameConstants.levelNo;
				// Levels 0 to 4 go straight to the success dialog. Later levels choose which thief
				// car and player car are active for the animation, then wait for the
				// animation-finished event, which calls showGameOver.
				switch(level)
				{
				   case 0: 
				   case 1:
				   case 2:
				   case 3:
				   case 4:
					showGameOver();
					break;
				
					default:
					Debug.Log("POlice Animation called by else");
					switch(level)
					{
						// Leaves one of the three thief cars on per level; levels above 11 keep
						// the scene's current state.
						case 5:
							GameObject.Find("ThiefCar101").SetActive(false);
							GameObject.Find("ThiefCar201").SetActive(true);
							GameObject.Find("ThiefCar301").SetActive(false);
							break;
						case 6:
							GameObject.Find("ThiefCar101").SetActive(true);
							GameObject.Find("ThiefCar201").SetActive(false);
							GameObject.Find("ThiefCar301").SetActive(false);
							break;
						case 7:
							GameObject.Find("ThiefCar101").SetActive(false);
							GameObject.Find("ThiefCar201").SetActive(false);
							GameObject.Find("ThiefCar301").SetActive(true);
							break;
						case 8:
							GameObject.Find("ThiefCar101").SetActive(true);
							GameObject.Find("ThiefCar201").SetActive(false);
							GameObject.Find("ThiefCar301").SetActive(false);
							break;
						case 9:
							GameObject.Find("ThiefCar101").SetActive(false);
							GameObject.Find("ThiefCar201").SetActive(true);
							GameObject.Find("ThiefCar301").SetActive(false);
							break;
						case 10:
							GameObject.Find("ThiefCar101").SetActive(false);
							GameObject.Find("ThiefCar201").SetActive(true);
							GameObject.Find("ThiefCar301").SetActive(false);
							break;
						case 11:
							GameObject.Find("ThiefCar101").SetActive(false);
							GameObject.Find("ThiefCar201").SetActive(false);
							GameObject.Find("ThiefCar301").SetActive(true);
							break;
                    }
					Debug.Log("GameConstants.selectedCarIndex" + GameConstants.selectedCarIndex);
					// selectedCarIndex 0, 1 or 2 picks the player car shown; other values change
					// nothing.
					switch(GameConstants.selectedCarIndex)
					{
						case 0:
							GameObject.Find("Car101").SetActive(true);
							GameObject.Find("Car201").SetActive(false);
							GameObject.Find("Car301").SetActive(false);
							break;
						case 1:
							GameObject.Find("Car101").SetActive(false);
							GameObject.Find("Car201").SetActive(true);
							GameObject.Find("Car301").SetActive(false);
							break;
						case 2:
							GameObject.Find("Car101").SetActive(false);
							GameObject.Find("Car201").SetActive(false);
							GameObject.Find("Car301").SetActive(true);
							break;
					}
				
				break;
				}
				
				
	}
	
	
	/// <summary>
	/// Success screen: fills in time, run cash and saved total, then clears currentCash after it
	/// has been displayed.
	/// </summary>
	public void showGameOver()
	{
		Debug.Log ("------- shwowing Game Over Dialouge -------");
		Time.timeScale = 1;
		policeAnimation.SetActive(false);
		gameoverDialog.ShowLevelSuccess();
		int totalTime =(int)Time.timeSinceLevelLoad;
		int Seconds = totalTime % 60;
		int Minutes = totalTime / 60;
		string MyTotalTime = Minutes +":"+Seconds;
		Debug.Log("Total Time Consumed = "+MyTotalTime);
		
		gameoverDialog.time.text = MyTotalTime;
		gameoverDialog.cash.text = currentCash+"";
		gameoverDialog.total_cash.text = GameConstants.totalCash+"";
		
		currentCash = 0;
			
		// A stored -1 skips the rate prompt; any other value lets ShowRateUsDialog count this
		// success.
		if (PlayerPrefs.GetInt("rateus",0) != -1)
		{
			ShowRateUsDialog();
		}
		
		mapHudCamera.enabled = false;
		
	}
	
	/// <summary>
	/// Failure bookkeeping shared by both Update paths; unlike MissionComplete, it saves nothing to
	/// preferences.
	/// </summary>
	public void MissionFailed()
	{
		int totalTime =(int)Time.timeSinceLevelLoad;
		int Seconds = totalTime % 60;
		int Minutes = totalTime / 60;
		string MyTotalTime = Minutes +":"+Seconds;
		Debug.Log("Total Time Consumed = "+MyTotalTime);
		
		
		gameoverDialog.time.text = MyTotalTime;
		gameoverDialog.cash.text = currentCash+"";

		currentCash = 0;
		mapHudCamera.enabled = false;
		
	}
	
	
	// PAUSE BUTTON
	public void PauseButtonClickListener(GameObject sender)
	{
		PlayButtonSound();
		// Time scale 0 freezes physics and scaled-time waits until resume sets it back to 1.
		Time.timeScale = 0;
		pauseDialog.SetActive(true);
		Controllers.SetActive(false);
		mapHudCamera.enabled = false;
	}
	
	public  void SirenButtonClickListener(GameObject obj){
		Debug.Log("SirenButtonClickListener");
		// The siren's playing state decides both the toggle and the sprite, so the button image
		// follows the sound.
		if(siren.audio.isPlaying)
		{
			siren.audio.Stop();
			sirenButton.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Game Play/siren2", typeof(Sprite));
		}
		else{
			siren.audio.Play();
			sirenButton.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Game Play/siren", typeof(Sprite));
		}
	}
	
	public void HeadLightButtonClickListener(GameObject obj)
	{
		Debug.Log ("turning headLights on/off");
		
		// The light object's active state drives both the toggle and the button sprite.
		if(headLights.activeSelf)
		{
			headLights.SetActive(false);
			headLightsButton.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Game Play/light2", typeof(Sprite));
		}
		else{
			headLights.SetActive(true);
			headLightsButton.gameObject.GetComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("2D/Game Play/light", typeof(Sprite));
		}
		
	}
	
	// RESUME BUTTON OF PAUSE DIALOG
	public void ResumeButtonClickListener(GameObject sender)
	{
		PlayButtonSound();
		pauseDialog.SetActive(false);
		Controllers.SetActive(true);
		Time.timeScale = 1;
		mapHudCamera.enabled = true;
	}
	
	// HOME BUTTON OF GAMEOVER DIALOG
	public void HomeButtonClickListener(GameObject sender)
	{
		PlayButtonSound();
		
		Time.timeScale = 1;
		// Home from game over writes 1 to lastLevelIndex, while home from pause writes 0.
		GameConstants.lastLevelIndex = 1;
		Application.LoadLevel("MainMenu");
	}
	
	// HOME BUTTON OF PAUSE DIALOG
	public void PauseHomeButtonClickListener(GameObject sender)
	{
		PlayButtonSound();
		Time.timeScale = 1;
		GameConstants.lastLevelIndex = 0;
		// The ad shows only when leaving from the pause dialog and ads are not removed.
		if(pauseDialog.gameObject.activeSelf)
		{
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) != 1)
			{
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
		}
		
		Application.LoadLevel("MainMenu");
	}
	
	
	// RESTART BUTTON OF GAMEOVER DIALOG & PAUSE DIALOG
	public void RestartButtonClickListener(GameObject sender)
	{
		if(pauseDialog.gameObject.activeSelf)
		{
			if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) != 1)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
		}
		
		PlayButtonSound();
		// GameConstants is static and survives the reload, so the Reset below clears its flags for
		// the new load, and the reloaded Start resets them again.
		Application.LoadLevel(Application.loadedLevel);  
		Time.timeScale = 1;
		GameConstants.Reset();
		gameoverDialog.SetActive(false);
		pauseDialog.SetActive(false);
		gameTimer.reset();
		currentCash = 0;
		
		// How-to-play mode restarts the timer and keeps controllers off; other modes turn
		// controllers on.
		if(GameConstants.CurrentGameMode == GameMode.HTP)
		{
			rigidbody.isKinematic = false;
			gameTimer.StartTimer();
			Controllers.SetActive(false);
		}else{
			Controllers.SetActive(true);
			MoveToNextLevel();
		}
	}
	
	// NEXT BUTTON OF GAMEOVER DIALOG		
	public void NextButtonClickListener(GameObject sender)
	{
		PlayButtonSound();
		
		if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) != 1)
		{
			MoPubAds.hideBanner();
		}
		
		Time.timeScale = 1;
		GameConstants.Reset();
		// Clamp example with totalLevels 12: from levelNo 11 the increment gives 12, which is set
		// back to 11, so the last level replays.
		GameConstants.levelNo = GameConstants.levelNo+1;
		
		// Clamps to the last level.
		if(GameConstants.levelNo >= GameConstants.totalLevels)
		{
			GameConstants.levelNo = GameConstants.totalLevels - 1;
		}
		gameTimer.reset();
		MoveToNextLevel();
		
		currentCash = 0;
		
		
		
		gameoverDialog.SetActive(false);
		pauseDialog.SetActive(false);
		Controllers.SetActive(false);
		
		// The scene reloads with the new levelNo, which Start reads for the label, the lives and
		// the mission text.
		Application.LoadLevel(Application.loadedLevel);  
	}
	
	
	public void MoveToNextLevel()
	{
	}
	
	
	/// <summary>
	/// Counts successes in the rateus preference and shows the prompt on odd counts from 3 up,
	/// disabling the game-over dialog beneath it. For example, a stored 2 becomes 3, which is at
	/// least 3 and odd, so the prompt shows; 4 does not.
	/// </summary>
	public  void ShowRateUsDialog(){
		Debug.Log("PlayerPrefs.GetInt rate us value =======  "+PlayerPrefs.GetInt("rateus",1));
		PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus",0)+1);
		if(PlayerPrefs.GetInt("rateus",0) >= 3 && PlayerPrefs.GetInt("rateus",0) % 2 == 1){
			Debug.Log("PlayerPrefs.GetInt(rateus,0) > 3 && PlayerPrefs.GetInt(rateus,0) % 2 == 1");
			gameoverDialog.Disable();
			rateUsDialog.SetActive(true);
		}
		PlayerPrefs.Save();
	}
	
	public void RateusButton_OnClickListener(GameObject sender) {
		PlayButtonSound();
		AGameUtils.rateUsLink();
		rateUsDialog.SetActive(false);
		// A large negative count keeps later increments far below 3, so the prompt no longer
		// appears.
		PlayerPrefs.SetInt("rateus",-10000);
		PlayerPrefs.Save();
		gameoverDialog.Enable();
	}
	
	public void RateLaterButton_OnClickListener(GameObject sender) {
		PlayButtonSound();
		rateUsDialog.SetActive(false);
		// Later keeps the count, so the prompt returns at the next odd count.
		gameoverDialog.Enable();
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// delay is passed to the clone's Timer. The clone itself is never destroyed here.
	/// </summary>
	Timer CreateTimer( int delay  ){
		
		// clone the "Timer" game object
		GameObject timerObject = (GameObject)Instantiate(GameObject.Find("Timer"), Vector3.zero, Quaternion.identity);
		// Clones the scene object named Timer at the origin with no rotation and looks up its
		// Timer component by type name.
		Timer timer = timerObject.GetComponent("Timer") as Timer;
		timer.SetTimeDuration(delay);
	
		return timer;	
	}
	
	void OnDisable(){
		// A new delegate with the same target and method compares equal, so this removes the
		// handler added in Start.
		AnimationManager.PoliceAnimationFinished -= new Action (showGameOver);
		Point.DropPoint -= new Action<GameObject> (this.SetPositionOnAnimationByDropPoint);
		print("Game script was removed");
	}
	
	void PlayButtonSound()
	{
		// Needs the ButtonSoundObject found in Start to carry an AudioSource.
		ButtonSoundObject.audio.Play();
	}
	
	/// <summary>
	/// livesUsed is the number of lives used so far. For example, in levels 1 to 4, 1 shows 2
	/// left. The level groups must match those in Start.
	/// </summary>
	public void ReduceLife(int livesUsed , int levelNumber)
	{
		Debug.Log ("Reduce Life Called");
		Debug.Log("Remaining Lives: "+livesUsed);
		
		// For levels 5 to 8, which start with 2, a livesUsed of 2 or 3 both show 0; later levels
		// show 0 for any of 1 to 3. Other livesUsed values leave the text unchanged.
		if(levelNumber == 1 || levelNumber == 2 || levelNumber == 3 || levelNumber == 4)
		{
			switch(livesUsed)
			{
			case 1:
				LivesTextObject.GetComponent<TextMesh>().text = 2+"";
				break;
			case 2:
				LivesTextObject.GetComponent<TextMesh>().text = 1+"";
				break;
			case 3:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			}
		}
		else if(levelNumber == 5 || levelNumber == 6 || levelNumber == 7 || levelNumber == 8)
		{
			switch(livesUsed)
			{
			case 1:
				LivesTextObject.GetComponent<TextMesh>().text = 1+"";
				break;
			case 2:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			case 3:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			}		
		}
		else
		{
			switch(livesUsed)
			{
			case 1:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			case 2:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			case 3:
				LivesTextObject.GetComponent<TextMesh>().text = 0+"";
				break;
			}			
		}
		
	}
	
}

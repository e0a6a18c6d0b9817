/*
 * Drives the in-game HUD and menus of a timed delivery round. It turns NGUI panels on and off,
 * reads and writes progress through static fields on Controller_StaticValues and PlayerPrefs, and
 * reloads scenes. Start hides every panel and derives difficulty tiers from saved level numbers.
 * Classic mode then goes straight to the control screen; other modes roll a random time limit and
 * coin target, and the start panel stays until TapToStart. Leaving the option screens enters the
 * main game state and, outside classic mode, starts LevelTimer, a coroutine that restarts itself
 * each second and ends the round with the complete or game-over panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Controller_GUIController : MonoBehaviour {
	
	/// <summary>
	/// Tutorial page ids. Next and Back step through them in order, with 1 as the first page and 8
	/// as the last, which holds the show-tutorial tick box.
	/// </summary>
	private const int tutorialScreen_1 = 1;
	private const int tutorialScreen_2 = 2;
	private const int tutorialScreen_3 = 3;
	private const int tutorialScreen_4 = 4;
	private const int tutorialScreen_5 = 5;
	private const int tutorialScreen_6 = 6;
	private const int tutorialScreen_7 = 7;
	private const int tutorialScreen_8 = 8;
	
	/// <summary>
	/// Two filled sprites that UpdateSpeedoMeter sets to the same fraction of top speed every
	/// frame.
	/// </summary>
	public UISprite speed_leftBar;
	public UISprite speed_rightBar;

	/// <summary>
	/// Panels found by scene path in Start, so Start must run before any handler that touches them.
	/// </summary>
	private GameObject menu_GamePlay;
	private GameObject menu_GamePause;
	private GameObject menu_GameOver;
	private GameObject menu_GameComplete;
	private GameObject menu_GameStart;
	private GameObject menu_ControlOption;
	private GameObject menu_FareOption;
	private GameObject messageCentre;
	
	/// <summary>
	/// Shown only while the joystick control scheme is selected; see ChangeControls.
	/// </summary>
	public GameObject touchControl;
	/// <summary>
	/// Start replaces any inspector value with the gameplay panel's Stat child.
	/// </summary>
	public GameObject showStat;
	
	// Touch
	public GameObject handBrake;
	/// <summary>
	/// Handbrake button variant shown with the joystick scheme; handBrake is shown with the other
	/// scheme.
	/// </summary>
	public GameObject handBrake_Mid;
	/// <summary>
	/// Update scales this to 1.1 while its pressed flag is set, as it does for brake and both
	/// handbrake buttons.
	/// </summary>
	public GameObject accelerator;
	public GameObject brake;
	
	/// <summary>
	/// Show the rolled target and the time limit in seconds, written once by SetMode_Details.
	/// </summary>
	public UILabel Target_Text;
	public UILabel Time_Text;
	
	/*===========================================*/
	// TUTORIAL STUFF
	public GameObject tutorialParent;
	public GameObject tutorial_1;
	public GameObject tutorial_2;
	public GameObject tutorial_3;
	public GameObject tutorial_4;
	public GameObject tutorial_5;
	public GameObject tutorial_6;
	public GameObject tutorial_7;
	public GameObject tutorial_8;
	public GameObject tutorial_Back;
	public GameObject tutorial_Next;
	/// <summary>
	/// Current tutorial page, one of the tutorialScreen constants, reset to page 1 in Start.
	/// </summary>
	private int currentTutorialScreen;
	/*===========================================*/
	private int timeInSecond; 
	/// <summary>
	/// Minute and second parts of the remaining time, which LevelTimer zero-pads into minutes and
	/// seconds.
	/// </summary>
	private int minuteR;
	private int secondR;
	private string minutes;
	private string seconds;
	/// <summary>
	/// timelabel shows the running countdown as mm:ss; scoreLabel shows LevelScore and is rewritten
	/// every frame by UpdateSpeedoMeter.
	/// </summary>
	public UILabel timelabel;
	public UILabel scoreLabel;
	
	/// <summary>
	/// Filled on a win with the time spent and the target.
	/// </summary>
	public UILabel completeTimeLabel;
	public UILabel completeScoreLabel;
	
	/// <summary>
	/// Filled on a loss in the same way.
	/// </summary>
	public UILabel failedTimeLabel;
	public UILabel failedScoreLabel;
	
	/// <summary>
	/// Remaining seconds, decremented by LevelTimer. timeInSecond keeps the starting value, so
	/// spent time is timeInSecond - time. target is the score needed to win.
	/// </summary>
	private int time;
	private int target;
	
	/// <summary>
	/// Car velocities saved by Clicked_Pause, then restored and cleared by Clicked_Resume.
	/// </summary>
	private Vector3 storedVelocity = Vector3.zero;
	private Vector3 storedAngVelocity = Vector3.zero;
	/// <summary>
	/// Fare index 1 to 9 whose isSelected marker ChangeFareSelection shows.
	/// </summary>
	private int currentSelectedFare = 1;
	
	/// <summary>
	/// The currentTime value at which Update next changes the stat box; it moves forward by
	/// showStatTimeGap each time. optionStat picks which of the three stats comes next.
	/// </summary>
	private float showStatTime = 10;
	private float showStatTimeGap = 10;
	private int optionStat = 1;
	
	private float bonusTime = 180;
	private float bonusTimeGap = 180;
	
	/// <summary>
	/// Login result from the last Android query in LeaderBoard_Submit_Score.
	/// </summary>
	private bool is_login = false;

	/// <summary>
	/// Sets up the scene: keeps the screen awake, finds the panels, hides them and the tutorial,
	/// and sets the control-options state. FindLevelThings must run before SetMode_Details, which
	/// branches on the tiers it computes. Classic mode hides the start panel, timer and score and
	/// calls show_controls at once. Other modes roll the round and leave the start panel as it is
	/// for TapToStart. LevelMoney and LevelScore are zeroed last, for every mode.
	/// </summary>
	void Start(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		menu_GamePlay = GameObject.Find("UI Root/GamePlay");
		menu_GamePause = GameObject.Find("UI Root/GamePause");
		menu_GameOver = GameObject.Find("UI Root/GameOver");
		menu_GameComplete = GameObject.Find("UI Root/GameComplete");
		menu_GameStart = GameObject.Find("UI Root/GameStart");
		menu_ControlOption = GameObject.Find("UI Root/menu_ControlOption/Control_Option");
		menu_FareOption = GameObject.Find("UI Root/menu_ControlOption/FareOption");
		messageCentre = GameObject.Find("UI Root/MessageCentre");
		showStat = menu_GamePlay.transform.FindChild("Stat").gameObject;
		// First Set All As false
		NGUITools.SetActive(menu_GamePlay, false);
		NGUITools.SetActive(menu_GamePause, false);
		NGUITools.SetActive(menu_GameOver, false);
		NGUITools.SetActive(menu_GameComplete, false);
		NGUITools.SetActive(menu_ControlOption, false);
		NGUITools.SetActive(menu_FareOption, false);
		// The control-options state lets Clicked_JoyStick, Clicked_Tilt and the fare handlers
		// accept clicks.
		Controller_StaticValues.currentGameState =  Controller_StaticValues.gameState_ControlOptions;
		
		/* Tutorial */
		currentTutorialScreen = tutorialScreen_1;
		NGUITools.SetActive(tutorial_1, false);
		NGUITools.SetActive(tutorial_2, false);
		NGUITools.SetActive(tutorial_3, false);
		NGUITools.SetActive(tutorial_4, false);
		NGUITools.SetActive(tutorial_5, false);
		NGUITools.SetActive(tutorial_6, false);
		NGUITools.SetActive(tutorial_7, false);
		NGUITools.SetActive(tutorial_8, false);
		NGUITools.SetActive(tutorial_Back, false);
		NGUITools.SetActive(tutorial_Next, false);
		Controller_StaticValues.showTut = false;
		Controller_StaticValues.showTutOnce = false;
		NGUITools.SetActive(tutorialParent, false); 
		/* End */
		
		FindLevelThings();
		// Classic mode has no countdown or target, so its timer and score labels are hidden.
		if(Controller_StaticValues.GameMode == Controller_StaticValues.CLASSIC_MODE_SE){
			NGUITools.SetActive(menu_GameStart, false);
			timelabel.gameObject.SetActive(false);
			scoreLabel.gameObject.SetActive(false); 
			NGUITools.SetActive(tutorialParent, false); 
			show_controls(); 
		}else{
			SetMode_Details();
		}
		
		
		
		Controller_StaticValues.LevelMoney = 0;
		Controller_StaticValues.LevelScore = 0;
	}
	/// <summary>
	/// Loads saved level numbers (PlayerPrefs.GetInt gives 0 when a key is missing), maps them to
	/// tiers and unlocks the next carrier mode once. Medium is unlocked and saved when the easy
	/// tier compares at least EASY_MODE_HARD while MediumMode is still 0. Hard works the same way
	/// from the medium tier, so a flag already set is never rewritten here.
	/// </summary>
	public void FindLevelThings(){
		Controller_StaticValues.EasyLevelNo = PlayerPrefs.GetInt("EasyLevelNo");
		Controller_StaticValues.RegularLevelNo = PlayerPrefs.GetInt("RegularLevelNo");
		Controller_StaticValues.HardLevelNo = PlayerPrefs.GetInt("HardLevelNo");
		findLevelHardness(); 
		if(Controller_StaticValues.EasyLevel >= Controller_StaticValues.EASY_MODE_HARD && Controller_StaticValues.MediumMode == 0){
			Controller_StaticValues.MediumMode = 1;
			PlayerPrefs.SetInt("MediumMode", Controller_StaticValues.MediumMode);
		}
		if(Controller_StaticValues.MediumLevel >= Controller_StaticValues.MEDIUM_MODE_HARD && Controller_StaticValues.HardMode == 0){
			Controller_StaticValues.HardMode = 1;
			PlayerPrefs.SetInt("HardMode", Controller_StaticValues.HardMode);
		}
	}
	/// <summary>
	/// Maps each saved level number to one of four tiers in blocks of five: 6 to 10 gives MEDIUM,
	/// 11 to 15 HARD, 16 to 20 VERY_HARD. Anything else, including 0 to 5, negatives and numbers
	/// above 20, falls to EASY. For example, EasyLevelNo 12 gives EASY_MODE_HARD.
	/// </summary>
	public void findLevelHardness(){
		//============== Easy Mode  ==================//
		if(Controller_StaticValues.EasyLevelNo>5 && Controller_StaticValues.EasyLevelNo <= 10){
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_MEDIUM;
		}else if(Controller_StaticValues.EasyLevelNo>10 && Controller_StaticValues.EasyLevelNo <= 15){
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_HARD;
		}else if(Controller_StaticValues.EasyLevelNo>15 && Controller_StaticValues.EasyLevelNo <= 20){
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_VERY_HARD;
		}else{
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_EASY;
		}
			//==============Medium Mode ==================//
		if(Controller_StaticValues.RegularLevelNo>5 && Controller_StaticValues.RegularLevelNo <= 10){
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_MEDIUM;
		}else if(Controller_StaticValues.RegularLevelNo>10 && Controller_StaticValues.RegularLevelNo <= 15){
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_HARD;
		}else if(Controller_StaticValues.RegularLevelNo>15 && Controller_StaticValues.RegularLevelNo <= 20){
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_VERY_HARD;
		}else{
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_EASY;
		}
			//==============Hard Mode ==================//
		if(Controller_StaticValues.HardLevelNo>5 && Controller_StaticValues.HardLevelNo <= 10){
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_MEDIUM;
		}else if(Controller_StaticValues.HardLevelNo>10 && Controller_StaticValues.HardLevelNo <= 15){
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_HARD;
		}else if(Controller_StaticValues.HardLevelNo>15 && Controller_StaticValues.HardLevelNo <= 20){
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_VERY_HARD;
		}else{
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_EASY;
		}
	}
	
	/// <summary>
	/// When isControl_Show is 1, opens the control-option panel and refreshes its selection marker
	/// and don't-show tick. Otherwise it skips straight to gameplay and starts LevelTimer only
	/// outside classic mode.
	/// </summary>
	private void show_controls(){ 
		NGUITools.SetActive(tutorialParent, false); 
		if(Controller_StaticValues.isControl_Show == 1){ // Show_Controls
			NGUITools.SetActive(menu_ControlOption, true);
			Controller_StaticValues.currentGameState =  Controller_StaticValues.gameState_ControlOptions;
			ChangeControls();
			ChangeDontShow();
		}else{
			if(Controller_StaticValues.GameMode != Controller_StaticValues.CLASSIC_MODE_SE){
				NGUITools.SetActive(menu_GamePlay, true);
				StartCoroutine("LevelTimer");
				Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_MainGame;
			}else{
				NGUITools.SetActive(menu_GamePlay, true);
				Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_MainGame;
			}
		}
	}
	/// <summary>
	/// Rolls the round for the current carrier mode: a time limit from the tier's range, then a
	/// coin rate, then the target from cal_target. Random.Range with ints excludes the upper bound,
	/// so the easy tier of easy mode gives 60 to 89 seconds and a coin of 5 to 9. If the tier
	/// matches no case, time stays 0 on a fresh load and target comes out 0. If CarrierMode matches
	/// none, neither is set.
	/// </summary>
	private void SetMode_Details(){
		switch(Controller_StaticValues.CarrierMode){
			case Controller_StaticValues.EASY_MODE:
				switch(Controller_StaticValues.EasyLevel){
					case Controller_StaticValues.EASY_MODE_EASY:
						time = random_range(60,90);
					break;
					case Controller_StaticValues.EASY_MODE_MEDIUM:
						time = random_range(90,120);
					break;
					case Controller_StaticValues.EASY_MODE_HARD:
						time = random_range(120,150);
					break;
					case Controller_StaticValues.EASY_MODE_VERY_HARD:
						time = random_range(150,180);
					break;
				}
				int coin = random_range(5, 10);
				target = cal_target(time, coin);
			break;
			case Controller_StaticValues.MEDIUM_MODE:
				switch(Controller_StaticValues.MediumLevel){
					case Controller_StaticValues.MEDIUM_MODE_EASY:
						time = random_range(90,135);
					break;
					case Controller_StaticValues.MEDIUM_MODE_MEDIUM:
						time = random_range(135,180);
					break;
					case Controller_StaticValues.MEDIUM_MODE_HARD:
						time = random_range(180,225);
					break;
					case Controller_StaticValues.MEDIUM_MODE_VERY_HARD:
						time = random_range(225,270);
					break;
				}
				coin = random_range(10, 15);
				target = cal_target(time, coin);
			break;
			case Controller_StaticValues.HARD_MODE:
				switch(Controller_StaticValues.HardLevel){
					case Controller_StaticValues.HARD_MODE_EASY:
						time = random_range(135,195);
					break;
					case Controller_StaticValues.HARD_MODE_MEDIUM:
						time = random_range(195,255);
					break;
					case Controller_StaticValues.HARD_MODE_HARD:
						time = random_range(255,315);
					break;
					case Controller_StaticValues.HARD_MODE_VERY_HARD:
						time = random_range(315,375);
					break;
				}
				coin = random_range(15, 20);
				target = cal_target(time, coin);
			break;
		}
		// Keeps the starting limit so LevelTimer can compute the time spent.
		timeInSecond = time;
		Target_Text.text =""+target;
		Time_Text.text = ""+ time;
		Debug.Log("time "+ time + " target "+ target);
	}
	public void FindLevelHardness(){
		
	}
	/// <summary>
	/// Thin wrapper over UnityEngine.Random.Range; for ints, start is inclusive and end exclusive.
	/// </summary>
	private int random_range(int start, int end){
		return Random.Range(start, end);
	}
	
	/// <summary>
	/// Charges coin for each started ten-second block of the time limit. For example, 125 seconds
	/// is 12 full blocks plus a remainder of 5, so 13 blocks, and with coin 7 the target is 91. A
	/// time of 0 gives 0.
	/// </summary>
	private int cal_target(int time, int coin){
		int blocks =  time/10;
		int remainder = time%10;
		if(remainder>0){
			blocks++;
		}
		return blocks*coin;
	}
	
	/// <summary>
	/// Next and Restart both reload the game scene; on a win, increaseLevel has already advanced
	/// the saved level number.
	/// </summary>
	public void ClickedNext(){
		Application.LoadLevel("Scene_Game");
	}
	public void ClickedRestart(){
		Application.LoadLevel("Scene_Game");
	}
	
	public void ClickedMainMenu(){
		Application.LoadLevel("Scene_MainMenu");
	}
	
	/* Timer Function */
	IEnumerator LevelTimer(){
		// Waits one second, then handles a single tick. The timer continues only by starting a new
		// copy of itself at the end of the tick.
		yield return new WaitForSeconds(1.0f);
		// time drops only in the main game state, so pausing freezes the countdown while ticks
		// still run and redraw the label.
		if(time>0){
			if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_MainGame){
				time--; 
			}
			// Formats mm:ss with zero padding; for example, 125 seconds gives 02:05.
			minuteR = time/60;
			secondR = time%60;
			if(minuteR < 10){
				minutes = "0"+minuteR;
			}else{
				minutes = ""+minuteR;
			}
			if(secondR < 10){
				seconds = "0"+secondR;
			}else{
				seconds = ""+secondR;
			}
			timelabel.text = minutes+":"+seconds;
			// Reaching the target wins even before time runs out, and no new tick is started,
			// which ends the timer.
			if(Controller_StaticValues.LevelScore >= target){
				//Show The Winning Panel
				menu_GamePlay.SetActive(false);
				Controller_StaticValues.currentGameState =  Controller_StaticValues.gameState_GameOver;
				
				// Spent time is shown without padding; for example, 65 seconds spent gives 1:5.
				int spentTime = timeInSecond - time;
				System.TimeSpan timeCalculated = System.TimeSpan.FromSeconds(spentTime);
				
				completeTimeLabel.text = timeCalculated.Minutes+":"+timeCalculated.Seconds;
				completeScoreLabel.text = ""+target;
				NGUITools.SetActive(menu_GameComplete, true);
				increaseLevel();
				StopCoroutine("LevelTimer");
			}else{
				// Not won yet, so the next tick is scheduled. When this tick brings time to 0, the
				// final win or loss check happens on the following tick, one second after 00:00 is
				// shown.
				StartCoroutine("LevelTimer");
			}
		}else{// Time is Zero 
			// Out of time: the target still decides win or loss.
			if(Controller_StaticValues.LevelScore >= target){
				int spentTime = timeInSecond - time;
				System.TimeSpan timeCalculated = System.TimeSpan.FromSeconds(spentTime);
				menu_GamePlay.SetActive(false);
				Controller_StaticValues.currentGameState =  Controller_StaticValues.gameState_GameOver;
				completeTimeLabel.text = timeCalculated.Minutes+":"+timeCalculated.Seconds;
				completeScoreLabel.text = ""+target;
				increaseLevel();
				NGUITools.SetActive(menu_GameComplete, true);
			}else{
				int spentTime = timeInSecond - time;
				System.TimeSpan timeCalculated = System.TimeSpan.FromSeconds(spentTime);
				//Show Losing Stuff
				menu_GamePlay.SetActive(false);
				Controller_StaticValues.currentGameState =  Controller_StaticValues.gameState_GameOver;
				failedTimeLabel.text = timeCalculated.Minutes+":"+timeCalculated.Seconds;
				failedScoreLabel.text = ""+target;
				NGUITools.SetActive(menu_GameOver, true);
			}
			time = 0;
			StopCoroutine("LevelTimer");
		}
	}
	
	/// <summary>
	/// Advances the saved level number of the current carrier mode by one, capped at 20, and saves
	/// it. The next scene load turns it into a tier through FindLevelThings.
	/// </summary>
	public void increaseLevel(){
		switch(Controller_StaticValues.CarrierMode){
			case Controller_StaticValues.EASY_MODE:
				if(Controller_StaticValues.EasyLevelNo < 20){
					Controller_StaticValues.EasyLevelNo++;
					PlayerPrefs.SetInt("EasyLevelNo", Controller_StaticValues.EasyLevelNo);
				}
			break;
			case Controller_StaticValues.MEDIUM_MODE:
				if(Controller_StaticValues.RegularLevelNo < 20){
					Controller_StaticValues.RegularLevelNo++;
					PlayerPrefs.SetInt("RegularLevelNo", Controller_StaticValues.RegularLevelNo);
				}
			break;
			case Controller_StaticValues.HARD_MODE:
				if(Controller_StaticValues.HardLevelNo < 20){
					Controller_StaticValues.HardLevelNo++;
					PlayerPrefs.SetInt("HardLevelNo", Controller_StaticValues.HardLevelNo);
				}
			break;
		}
		
	}
	
	/// <summary>
	/// Hides the start panel and continues to controls or gameplay, as show_controls decides.
	/// </summary>
	public void TapToStart(){
		NGUITools.SetActive(menu_GameStart, false);
		show_controls();
	}
	
	private void updateMoney(){
		scoreLabel.text = ""+Controller_StaticValues.LevelMoney;
	}
	
	/// <summary>
	/// Runs every frame: refreshes the gauge and score, rotates the stat box, maps Escape to pause,
	/// and scales the touch buttons by their pressed flags.
	/// </summary>
	void Update(){
		UpdateSpeedoMeter();
		
		// Every showStatTimeGap units of currentTime, the box shows the next stat in the order
		// distance, crash, delivery, then starts over, and plays its ShowStat animation. The new
		// deadline counts from the current time rather than the old deadline, so a late frame
		// causes only one change.
		if(Controller_StaticValues.currentTime >= showStatTime){
			showStatTime = Controller_StaticValues.currentTime + showStatTimeGap;
			switch(optionStat){
				case 1:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text = "Total Distance";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text = Controller_StaticValues.totalDistance+"";
					optionStat = 2;
					break;
				case 2:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text = "Total Crash";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text = Controller_StaticValues.totalCrash+"";
					optionStat = 3;
					break;
				case 3:
					showStat.transform.FindChild("header").transform.GetComponent<UILabel>().text = "Total Delivery";
					showStat.transform.FindChild("data").transform.GetComponent<UILabel>().text = Controller_StaticValues.totalDelivery+"";
					optionStat = 1;
					break;
			}
		showStat.animation.Play("ShowStat");
		// Each stat change also calls SetPrefabs_All on the Controller_StaticValues object.
		GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
		}
		
		// Escape, which is also the Android back key, pauses only during the main game.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_MainGame){
				Clicked_Pause();
			}
		}
		// Enlarged to 1.1 while held and back to 1 on release, as visual feedback.
		if(Controller_StaticValues.isAccPressed){
			accelerator.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}else{
			accelerator.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		if(Controller_StaticValues.isBrakePressed){
			brake.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}else{
			brake.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		if(Controller_StaticValues.isHBPressed){
			handBrake.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			handBrake_Mid.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		}else{
			handBrake.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			handBrake_Mid.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
	
	//On Long Press;
	public void onPress_Acc(){
		// The press and release handlers only set shared flags. Update reads them to scale the
		// buttons, and pause and restart clear them.
		Controller_StaticValues.isAccPressed = true;
	}
	public void onRelease_Acc(){
		Controller_StaticValues.isAccPressed = false;
	}
	public void onPress_Brake(){
		Controller_StaticValues.isBrakePressed = true;
	}
	public void onRelease_Brake(){
		Controller_StaticValues.isBrakePressed = false;
	}
	
	public void onPress_HB(){
		Controller_StaticValues.isHBPressed = true;
	}
	public void onRelease_HB(){
		Controller_StaticValues.isHBPressed = false;
	}
	
	public void UpdateSpeedoMeter(){
		// Fill is current speed over carSpeed_TopTemp; for example, 60 over 120 gives 0.5.
		float gaugeStep = Controller_StaticValues.carSpeed/Controller_StaticValues.carSpeed_TopTemp;
		speed_leftBar.fillAmount = gaugeStep;
		speed_rightBar.fillAmount = gaugeStep;
		// The score label is refreshed here every frame, so any other write to it is overwritten.
		scoreLabel.text = ""+Controller_StaticValues.LevelScore;
	}
	/// <summary>
	/// Only during the main game: adds 10 to currentMoney and raises the money prompt with value 10
	/// unless one is already showing.
	/// </summary>
	public void Clicked_BonusButton(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_MainGame){
			bonusTime = Controller_StaticValues.currentTime + bonusTimeGap;
			Controller_StaticValues.currentMoney+=10;
			if(!Controller_StaticValues.showMoneyPrompt){
				Controller_StaticValues.moneyPromptValue = 10;
				Controller_StaticValues.showMoneyPrompt = true;
			}
		}
	}
	
	/* BUTTON CLICK ACTION */
	public void Clicked_Pause(){ 
		// Only a running game can be paused. This switches panels, saves and zeroes the car's
		// velocities, and clears every pressed flag so no input stays held. It then refreshes the
		// pause panel's control marker, which relies on the state already being GamePause.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_MainGame){
			Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_GamePause;
			NGUITools.SetActive(menu_GamePlay, false);
			NGUITools.SetActive(menu_GamePause, true);
			
			// The car is looked up by the name Car on each call.
			GameObject currentCar = GameObject.Find("Car");
			storedVelocity = currentCar.rigidbody.velocity;
			storedAngVelocity = currentCar.rigidbody.angularVelocity;
			currentCar.rigidbody.velocity = Vector3.zero;
			currentCar.rigidbody.angularVelocity = Vector3.zero;
			
			Controller_StaticValues.isAccPressed = false;
			Controller_StaticValues.isBrakePressed = false;
			Controller_StaticValues.isHBPressed = false;
			ChangeControls();
		}
	}
	
	public void Clicked_Resume(){
		// Only from pause: restores the saved velocities and then clears them, returns to the main
		// game, and shows the handbrake variant for the selected scheme, as the option handlers
		// also do.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause){			
			NGUITools.SetActive(menu_GamePause, false);
			NGUITools.SetActive(menu_GamePlay, true);
			
			// Start Car Activity Here
			GameObject currentCar = GameObject.Find("Car");
			currentCar.rigidbody.velocity = storedVelocity;
			currentCar.rigidbody.angularVelocity = storedAngVelocity;
			storedVelocity = Vector3.zero;
			storedAngVelocity = Vector3.zero;
			
			Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_MainGame;
			
			if(Controller_StaticValues.currentControl == Controller_StaticValues.control_Joystick){
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}else{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	
	public void Clicked_Restart(){
		// Allowed from pause or game over. Resets the shared statics for a new round, stops the
		// car, clears pressed flags and prompts, then reloads the scene after one second through
		// ChangePosition.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause || Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GameOver ){
			Controller_StaticValues.carGear = 0; 
			Controller_StaticValues.currentTime = 0; 
			Controller_StaticValues.isCarHasCust = false;
			Controller_StaticValues.whatIsCarDoing = Controller_StaticValues.carDoing_Default;
			NGUITools.SetActive(menu_GamePause, false);
			NGUITools.SetActive(menu_GameOver, false);
			
			// Set All Prefabs
			GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			
			//Set Car Position Rotation To Start
			Controller_StaticValues.currentStartPoint_Group = 0;
			
			GameObject.Find("Car").transform.rigidbody.velocity = Vector3.zero;
			GameObject.Find("Car").transform.rigidbody.angularVelocity = Vector3.zero;
			
			// Set All Controls to False
			Controller_StaticValues.isAccPressed = false;
			Controller_StaticValues.isBrakePressed = false;
			Controller_StaticValues.isHBPressed = false;
			
			Controller_StaticValues.showScorePrompt = false;
			Controller_StaticValues.showTimerPrompt = false;
			Controller_StaticValues.showMoneyPrompt = false;
			
			Controller_StaticValues.scorePromptValue = 0;
			Controller_StaticValues.timerPromptValue = 0;
			Controller_StaticValues.moneyPromptValue = 0;
			
			Controller_StaticValues.currentWave = 0;
			Controller_StaticValues.switchToWave = 1;
			Controller_StaticValues.currentCustomerCount = 0;
			
			// Invoke delays the reload by one second.
			Invoke("ChangePosition",1);
		}
	}
	/// <summary>
	/// Reloads the game scene, which runs Start again.
	/// </summary>
	private void ChangePosition(){
		Application.LoadLevel("Scene_Game");
	}
	
	public void Clicked_MainMenu(){
		// Allowed from pause or game over. Sets the loading state, resets shared statics and
		// prompts, and sets currentRound_TimeLimit to 500. If Controller_Main.showHighScorePrompt
		// is set, it submits highScore before loading the main menu; otherwise it loads the menu
		// directly.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause || Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GameOver ){ 
			NGUITools.SetActive(menu_GamePause, false); 
			Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_Loading;	
			Controller_StaticValues.whatIsCarDoing = Controller_StaticValues.carDoing_Default;
			Controller_StaticValues.isCarHasCust = false;
			// Set All Prefabs
			GameObject.Find("Controller_StaticValues").transform.GetComponent<Controller_StaticValues>().SetPrefabs_All();
			
			Controller_StaticValues.carSpeed = 0;
			Controller_StaticValues.currentTime = 0;
 
			Controller_StaticValues.showScorePrompt = false;
			Controller_StaticValues.showTimerPrompt = false;
			Controller_StaticValues.showMoneyPrompt = false;
			Controller_StaticValues.scorePromptValue = 0;
			Controller_StaticValues.timerPromptValue = 0;
			Controller_StaticValues.moneyPromptValue = 0;
			Controller_StaticValues.currentRound_TimeLimit = 500;
			if(Controller_Main.showHighScorePrompt){
				LeaderBoard_Submit_Score(Controller_StaticValues.highScore);
			}else{
				Application.LoadLevel("Scene_MainMenu");
			}
		}
	}
	
	private void LeaderBoard_Submit_Score(int score){  
		// Asks the Android activity's static ctx object whether the player is logged in, and
		// submits the score to the leaderboard named Best Score only if so. The main menu loads in
		// both cases, and the using blocks dispose the Java references after each call.
		using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")){
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{ 
				is_login = obj_Activity.Call<bool>("isLogin");  
			}
		}
		if(is_login){
			using(AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.games.apps.main.MainPanelActivity")){
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{ 
					obj_Activity.Call("submitScoreOnGBoard", score, "Best Score");   
				}
			}
		}
		Application.LoadLevel("Scene_MainMenu");
	}
	
	/// <summary>
	/// From pause or control options: selects the joystick scheme, saves it under currentControl,
	/// and refreshes the markers and touch controls.
	/// </summary>
	public void Clicked_JoyStick(){ 
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause || Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentControl = Controller_StaticValues.control_Joystick;
			PlayerPrefs.SetInt("currentControl", Controller_StaticValues.currentControl);
			ChangeControls();
		}
	}
	/// <summary>
	/// Same as Clicked_JoyStick, for the tilt scheme.
	/// </summary>
	public void Clicked_Tilt(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause || Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentControl = Controller_StaticValues.control_Tilt;
			PlayerPrefs.SetInt("currentControl", Controller_StaticValues.currentControl);
			ChangeControls();
		}
	}
	/// <summary>
	/// On the control screen, toggles isControl_Show between 1 and 0, saves it and redraws the
	/// tick. With 0, show_controls skips the control screen on later loads.
	/// </summary>
	public void Clicked_DontShow(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			if(Controller_StaticValues.isControl_Show == 1){
				Controller_StaticValues.isControl_Show = 0;
			}else{
				Controller_StaticValues.isControl_Show = 1;
			}
			PlayerPrefs.SetInt("isControl_Show", Controller_StaticValues.isControl_Show);
			ChangeDontShow();
		}
	}
	/// <summary>
	/// Closes both option panels and enters the main game, starting LevelTimer outside classic mode
	/// and showing the handbrake variant for the selected scheme.
	/// </summary>
	public void Clicked_OkControl(){ 
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			NGUITools.SetActive(menu_ControlOption, false);
			NGUITools.SetActive(menu_FareOption, false);
			NGUITools.SetActive(menu_GamePlay, true);
			Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_MainGame;	
			if(Controller_StaticValues.GameMode != Controller_StaticValues.CLASSIC_MODE_SE){
				StartCoroutine("LevelTimer");
			}
			
			if(Controller_StaticValues.currentControl == Controller_StaticValues.control_Joystick){
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}else{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	
	//Fare 1
	public void Clicked_Fare_1(){
		// Each fare handler works only on the option screen. It sets the customer category and
		// fare per delivery, marks the choice and shows a message. From fare 1 to 9 the fares are
		// 5, 10, 14, 22, 29, 34, 39, 44 and 50.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_1;
			Controller_StaticValues.currentCustomerFare = 5;
			currentSelectedFare = 1;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 5$ for each delivery. You will Get 60 Seconds.");
		}
	}
	//Fare 2
	public void Clicked_Fare_2(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_2;
			Controller_StaticValues.currentCustomerFare = 10;
			currentSelectedFare = 2;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 10$ for each delivery. You will Get 90 Seconds. ");
		}
	}
	//Fare 3
	public void Clicked_Fare_3(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_3;
			Controller_StaticValues.currentCustomerFare = 14;
			currentSelectedFare = 3;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 14$ for each delivery. You will Get 120 Seconds. ");
		}
	}
	//Fare 4
	public void Clicked_Fare_4(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_4;
			Controller_StaticValues.currentCustomerFare = 22;
			currentSelectedFare = 4;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 22$ for each delivery. You will Get 150 Seconds.");
		}
	}
	//Fare 5
	public void Clicked_Fare_5(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_5;
			Controller_StaticValues.currentCustomerFare = 29;
			currentSelectedFare = 5;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 29$ for each delivery. You will Get 160 Seconds.");
		}
	}
	//Fare 6
	public void Clicked_Fare_6(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_6;
			Controller_StaticValues.currentCustomerFare = 34;
			currentSelectedFare = 6;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 34$ for each delivery. You will Get 170 Seconds.");
		}
	}
	//Fare 7
	public void Clicked_Fare_7(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_7;
			Controller_StaticValues.currentCustomerFare = 39;
			currentSelectedFare = 7;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 39$ for each delivery. You will Get 180 Seconds.");
		}
	}
	//Fare 8
	public void Clicked_Fare_8(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_8;
			Controller_StaticValues.currentCustomerFare = 44;
			currentSelectedFare = 8;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 44$ for each delivery. You will Get 190 Seconds.");
		}
	}
	//Fare 9
	public void Clicked_Fare_9(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			Controller_StaticValues.currentCat = Controller_StaticValues.customerCat_9;
			Controller_StaticValues.currentCustomerFare = 50;
			currentSelectedFare = 9;
			ChangeFareSelection();
			GameObject.Find("Controller_Message").transform.GetComponent<Controller_Message>().ShowLowerMessage("You Will Get 50$ for each delivery. You will Get 200 Seconds.");
		}
	}
	//Ok Fare
	public void Clicked_OkFare(){
		// Closes the fare panel and enters the main game; unlike Clicked_OkControl, it starts no
		// timer.
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions ){ 
			NGUITools.SetActive(menu_FareOption, false);
			NGUITools.SetActive(menu_GamePlay, true);
			Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_MainGame;	
			if(Controller_StaticValues.currentControl == Controller_StaticValues.control_Joystick){
				NGUITools.SetActive(handBrake, false);
				NGUITools.SetActive(handBrake_Mid, true);
			}else{
				NGUITools.SetActive(handBrake, true);
				NGUITools.SetActive(handBrake_Mid, false);
			}
		}
	}
	/// <summary>
	/// Expects children fare_1 to fare_9, each with an isSelected child. Only the marker for
	/// currentSelectedFare is scaled to 1; the rest are hidden by scaling them to zero.
	/// </summary>
	private void ChangeFareSelection(){
		for(int i=1; i<10 ; i++){
			if(i == currentSelectedFare){
				menu_FareOption.transform.FindChild("fare_"+i).transform.FindChild("isSelected").transform.localScale = new Vector3(1,1,1);
			}else{
				menu_FareOption.transform.FindChild("fare_"+i).transform.FindChild("isSelected").transform.localScale = Vector3.zero;
			}
		}
	}
	/// <summary>
	/// Marks control_1 or control_2 as selected on the panel that matches the current state, pause
	/// or control options, and leaves markers alone in any other state. It then shows the touch
	/// control only for the joystick scheme.
	/// </summary>
	private void ChangeControls(){
		if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_GamePause){
			for(int i=1; i<3 ; i++){
				if(i != Controller_StaticValues.currentControl){
					menu_GamePause.transform.FindChild("Background_Pause/control_"+i).transform.FindChild("isSelected").transform.localScale = Vector3.zero;
				}else{
					menu_GamePause.transform.FindChild("Background_Pause/control_"+i).transform.FindChild("isSelected").transform.localScale = new Vector3(1,1,1);
				}
			}
		}else if(Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_ControlOptions){
			for(int i=1; i<3 ; i++){
				if(i != Controller_StaticValues.currentControl){
					menu_ControlOption.transform.FindChild("control_"+i).transform.FindChild("isSelected").transform.localScale = Vector3.zero;
				}else{
					menu_ControlOption.transform.FindChild("control_"+i).transform.FindChild("isSelected").transform.localScale = new Vector3(1,1,1);
				}
			}
		}
		
		if(Controller_StaticValues.currentControl == Controller_StaticValues.control_Joystick){
			NGUITools.SetActive(touchControl, true);
		}else{
			NGUITools.SetActive(touchControl, false);
		}
	}
	/// <summary>
	/// The don't-show tick is visible when isControl_Show is 0.
	/// </summary>
	private void ChangeDontShow(){
		if(Controller_StaticValues.isControl_Show == 1){
			menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale = Vector3.zero;
		}else{
			menu_ControlOption.transform.FindChild("Button_DontShowAgain/tickMark").transform.localScale = new Vector3(1,1,1);
		}
	}
	
	
	/* END */
	
	public void SetGameOver(){
		// Increments a static counter on gamelogic_engine, then shows the game-over panel and
		// stops the car. The game state is not changed here.
		gamelogic_engine.show_fulladscounter++;
		NGUITools.SetActive(menu_GamePlay, false); 
		NGUITools.SetActive(menu_GameOver, true);
		GameObject.Find("Car").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Car").rigidbody.angularVelocity = Vector3.zero;
	}
	
	/// <summary>
	/// Only hides the tutorial panel; the page index is kept.
	/// </summary>
	public void Clicked_Tutorial_Done(){
		NGUITools.SetActive(tutorialParent, false);
	}
	public void Clicked_Tutorial_Next(){
		// Moves one page forward. On page 8 no case matches, so the page stays and the view is
		// only redrawn.
		switch(currentTutorialScreen){
			case tutorialScreen_1:
				currentTutorialScreen = tutorialScreen_2;
				break;
			case tutorialScreen_2:
				currentTutorialScreen = tutorialScreen_3;
				break;
			case tutorialScreen_3:
				currentTutorialScreen = tutorialScreen_4;
				break;
			case tutorialScreen_4:
				currentTutorialScreen = tutorialScreen_5;
				break;
			case tutorialScreen_5:
				currentTutorialScreen = tutorialScreen_6;
				break;
			case tutorialScreen_6:
				currentTutorialScreen = tutorialScreen_7;
				break;
			case tutorialScreen_7:
				currentTutorialScreen = tutorialScreen_8;
				break;
		}
		SwitchTutorialScreen();
	}
	public void Clicked_Tutorial_Back(){
		// Moves one page back; page 1 stays on page 1.
		switch(currentTutorialScreen){
			case tutorialScreen_1:
				break;
			case tutorialScreen_2:
				currentTutorialScreen = tutorialScreen_1;
				break;
			case tutorialScreen_3:
				currentTutorialScreen = tutorialScreen_2;
				break;
			case tutorialScreen_4:
				currentTutorialScreen = tutorialScreen_3;
				break;
			case tutorialScreen_5:
				currentTutorialScreen = tutorialScreen_4;
				break;
			case tutorialScreen_6:
				currentTutorialScreen = tutorialScreen_5;
				break;
			case tutorialScreen_7:
				currentTutorialScreen = tutorialScreen_6;
				break;
			case tutorialScreen_8:
				currentTutorialScreen = tutorialScreen_7;
				break;
		}
		SwitchTutorialScreen();
	}
	/// <summary>
	/// Hides every page and both arrows, then shows the current page; page 8 also syncs tickMarkTut
	/// with showTut. Back is hidden on page 1 and Next on page 8.
	/// </summary>
	private void SwitchTutorialScreen(){
		NGUITools.SetActive(tutorial_1, false);
		NGUITools.SetActive(tutorial_2, false);
		NGUITools.SetActive(tutorial_3, false);
		NGUITools.SetActive(tutorial_4, false);
		NGUITools.SetActive(tutorial_5, false);
		NGUITools.SetActive(tutorial_6, false);
		NGUITools.SetActive(tutorial_7, false);
		NGUITools.SetActive(tutorial_8, false);
		NGUITools.SetActive(tutorial_Back, false);
		NGUITools.SetActive(tutorial_Next, false);
		switch(currentTutorialScreen){
			case tutorialScreen_1:
				NGUITools.SetActive(tutorial_1, true);
				break;
			case tutorialScreen_2:
				NGUITools.SetActive(tutorial_2, true);
				break;
			case tutorialScreen_3:
				NGUITools.SetActive(tutorial_3, true);
				break;
			case tutorialScreen_4:
				NGUITools.SetActive(tutorial_4, true);
				break;
			case tutorialScreen_5:
				NGUITools.SetActive(tutorial_5, true);
				break;
			case tutorialScreen_6:
				NGUITools.SetActive(tutorial_6, true);
				break;
			case tutorialScreen_7:
				NGUITools.SetActive(tutorial_7, true);
				break;
			case tutorialScreen_8:
				NGUITools.SetActive(tutorial_8, true);
				if(Controller_StaticValues.showTut){
					NGUITools.SetActive(tickMarkTut, true);
				}else{
					NGUITools.SetActive(tickMarkTut, false);
				}
				break;
		}
		if(currentTutorialScreen == tutorialScreen_1){
			NGUITools.SetActive(tutorial_Back, false);
			NGUITools.SetActive(tutorial_Next, true);
		}else if(currentTutorialScreen == tutorialScreen_8){
			NGUITools.SetActive(tutorial_Back, true);
			NGUITools.SetActive(tutorial_Next, false);
		}else{
			NGUITools.SetActive(tutorial_Back, true);
			NGUITools.SetActive(tutorial_Next, true);
		}
	}
	/// <summary>
	/// Tick box on the last tutorial page, toggled together with showTut.
	/// </summary>
	public GameObject tickMarkTut;
	/// <summary>
	/// Works only on page 8: toggles showTut, updates the tick, and saves 1 or 0 under showTut2.
	/// </summary>
	public void Clicked_ShowTutorial(){
		if(currentTutorialScreen == tutorialScreen_8){
			if(Controller_StaticValues.showTut){
				Controller_StaticValues.showTut = false;
				NGUITools.SetActive(tickMarkTut, false);
				PlayerPrefs.SetInt("showTut2",0);
			}else{
				Controller_StaticValues.showTut = true;
				NGUITools.SetActive(tickMarkTut, true);
				PlayerPrefs.SetInt("showTut2",1);
			}
		}
	}
}

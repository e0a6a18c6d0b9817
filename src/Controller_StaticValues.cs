/*
 * Holds game-wide settings, progress and counters as static fields and constants that any script
 * can read or write, plus one persistent instance that restores and saves part of that state
 * through PlayerPrefs. On Awake the object is kept across scene loads and loads saved values. On a
 * first run, detected by the missing "isSound" key, it writes defaults instead. It then marks the
 * scene as the engine scene and the state as not in a scene. findLevelHardness turns each mode's
 * level number into a difficulty tier. The SetPrefab_ methods write single counters back, and
 * Update counts play time only while the state is GAME_PLAY.
 */
using UnityEngine;

public class Controller_StaticValues : MonoBehaviour {	
	

	
	/// <summary>
	/// Category codes run from 1 to 9, and each customerCat_ alias maps one to one onto them, so
	/// customerCat_4 equals CAT_D, which is 4.
	/// </summary>
	public const byte CAT_A =1;
	public const byte CAT_B =2;
	public const byte CAT_C =3;
	public const byte CAT_D =4;
	public const byte CAT_E =5;
	public const byte CAT_F =6;
	public const byte CAT_G =7;
	public const byte CAT_H =8;
	public const byte CAT_I =9;
	public const byte customerCat_1 =CAT_A;
	public const byte customerCat_2 =CAT_B;
	public const byte customerCat_3 =CAT_C;
	public const byte customerCat_4 =CAT_D;
	public const byte customerCat_5 =CAT_E;
	public const byte customerCat_6 =CAT_F;
	public const byte customerCat_7 =CAT_G;
	public const byte customerCat_8 =CAT_H;
	public const byte customerCat_9 =CAT_I;
	
	/// <summary>
	/// These are static fields rather than constants, so other code can reassign them; they start
	/// at 0 through 11.
	/// </summary>
	public static byte Points_A=0;
	public static byte Points_B=1;
	public static byte Points_C=2;
	public static byte Points_D=3;
	public static byte Points_E=4;
	public static byte Points_F=5;
	public static byte Points_G=6;
	public static byte Points_H=7;
	public static byte Points_I=8;
	public static byte Points_J=9;
	public static byte Points_K=10;
	public static byte Points_L=11;
	
	/// <summary>
	/// TRUE is 1 and FALSE is 2, so a stored 0 matches neither; Start plays audio only for exactly
	/// 1.
	/// </summary>
	public const byte TRUE =1;
	public const byte FALSE=2;
	
	public static int currentCat=CAT_A;
	public static byte currentGap=1;
	
	/// <summary>
	/// Codes for the car's current task; whatIsCarDoing starts at NOTHING (3).
	/// </summary>
	public const byte GOING_FOR_CUST=1;
	public const byte GOING_TO_LEAVE_CUST=2;
	public const byte NOTHING=3;
	public const byte carDoing_Default = NOTHING;
	
	public static int currentDirection=2;
	
	public static byte DIR_LEFT =1 ;
	public static byte DIR_RIGHT=2;
	
	public static int currentStartPoint_Group=0;
	public static int currentEndPoint_Group =1;
	
	public static int currentStartPoint=0;
	public static int currentEndPoint  =0;
	
	public static byte whatIsCarDoing = NOTHING;
	/// <summary>
	/// The initializer can name NOT_IN_SCENE before its declaration because it is a compile-time
	/// constant; the gameState_ names below are aliases for the same codes.
	/// </summary>
	public static byte currentGameState = NOT_IN_SCENE;
	public const  byte GAME_PLAY =1;
	public const  byte GAME_PAUSE=2;
	public const  byte GAME_IDLE =3;
	public const  byte GAME_OVER =4;
	public const  byte NOT_IN_SCENE = 5;
	public const  byte gameState_MainGame = GAME_PLAY;
	public const  byte gameState_GamePause = GAME_PAUSE;
	public const  byte gameState_GameOver = GAME_OVER;
	public const  byte gameState_Loading = NOT_IN_SCENE;
	
	public static byte switchToGameState = GAME_IDLE;
	
	/// <summary>
	/// NONE (99) lies outside the 1 to 5 game-state codes, so the control-options alias never
	/// equals a real state.
	/// </summary>
	public const byte NONE=99;
	public const byte gameState_ControlOptions = NONE;
	
	public static int totalLicence =1;
	
	public static float currentRound_TimeLimit=1;
	public static float current_TimeLimit=1;
	public static bool showScorePrompt=false;
	public static bool showTimerPrompt=false;
	public static bool showMoneyPrompt=false;
	public static float scorePromptValue = 0;
	public static float timerPromptValue = 0;
	public static float moneyPromptValue = 0;
	public static float carSpeed_Top=150;
	public static float carSTEER_Min =10;
	public static float carSTEER_Max =15;
	public static float carSpeed_TopTemp=150;
	
	public static int carTexture =1;
	public static int tyreTexture =1;
	
	/// <summary>
	/// The initial SCENE_GAME value is replaced with SCENE_ENGINE as soon as Awake runs.
	/// </summary>
	public static int currentLoadedScene = SCENE_GAME;
	
	public static bool isCarHasCust=false;
	
	public static int currentCustomerFare = 5;
	
	public static int currentCarState;
	
	public const int SCENE_MAIN_MENU =1;
	public const int SCENE_GARAGE 	 =2;
	public const int SCENE_GAME      =3;
	public const int SCENE_ENGINE    =4;
	
	public const byte EXCELLENT  =1;
	public const byte VERY_GOOD  =2;
	public const byte GOOD       =3;
	public const byte NORMAL     =4;
	public const byte POOR       =5;
	public const byte VERY_POOR  =6;
	
	
	public static int totalCarValue =1;
	
	private float LiceCheckTime=0;
	private float LiceCheckTime_Gap =5;
	
	public static int currentMoney = 0;
	public static int currentScore = 0;
	public static int highScore = 0;
	
	public static bool isAccPressed=false;
	public static bool isBrakePressed=false;
	public static bool isHBPressed=false;
	
	public static float carSpeed=0;
	
	public static int carGear;
	
	public static int isSound;
	
	public static int totalCrash=0;
	public static int totalDistance=0;
	public static int totalDelivery=0;
	public static float currentTime=0;
	public static int totalTime=0;

	/// <summary>
	/// Awake sets this to the 2-second gap, and Update moves it ahead whenever currentTime passes
	/// it; for example, at currentTime 2.1 it becomes 4.1.
	/// </summary>
	private float AchieCheckTime=0;
	private float AchieCheckTime_Gap =2;



	public static int totalCarHealth=100;
	
	public static int isControl_Show = 1;
	
	/// <summary>
	/// Holds control_Joystick (1) or control_Tilt (2); a first run stores the joystick.
	/// </summary>
	public static int currentControl=1;
	public const int control_Joystick =1;
	public const int control_Tilt =2;
	
	/// <summary>
	/// showTut is rebuilt from the integer showTut2, because PlayerPrefs stores no booleans.
	/// </summary>
	public static bool showTut=true;
	public static int showTut2=1;
	
	public static bool showTutOnce=true;
	
	public static bool callStart=false;
	
	public static int currentCustomerCount=0;
	public static int maxCustomerCount=3;
	
	public static int currentWave;
	public static int switchToWave = 1;
	
	public static int smallRangePickCount=0;
	public static int midRangePickCount=0;
	public static int longRangePickCount=0;
	
	public static int totalPickAvailable=0;
	public static int totalDropAvailable=0;
	
	public static int CarrierMode =1;
	public const int EASY_MODE =1;
	public const int MEDIUM_MODE =2;
	public const int HARD_MODE =3;
	
	/// <summary>
	/// Each mode has a tier from 1 to 4; these initializers use constants declared just below,
	/// which C# allows for consts.
	/// </summary>
	public static int EasyLevel =EASY_MODE_EASY;
	public static int MediumLevel =MEDIUM_MODE_EASY;
	public static int HardLevel =HARD_MODE_EASY;
	public const int EASY_MODE_EASY =1;
	public const int EASY_MODE_MEDIUM =2;
	public const int EASY_MODE_HARD =3;
	public const int EASY_MODE_VERY_HARD =4;
	public const int MEDIUM_MODE_EASY =1;
	public const int MEDIUM_MODE_MEDIUM =2;
	public const int MEDIUM_MODE_HARD =3;
	public const int MEDIUM_MODE_VERY_HARD =4;
	public const int HARD_MODE_EASY =1;
	public const int HARD_MODE_MEDIUM =2;
	public const int HARD_MODE_HARD =3;
	public const int HARD_MODE_VERY_HARD =4;
	

	/// <summary>
	/// Easy mode starts unlocked, while Medium and Hard default to 0 until GetPrefValues unlocks
	/// them on a later launch.
	/// </summary>
	public static int EasyMode =1;
	public static int MediumMode;
	public static int HardMode;
	
	public static int EasyLevelNo =1;
	public static int RegularLevelNo =1;
	public static int HardLevelNo =1;
	
	public static int currentCarToLoad=1;
	
	
	public static int LevelMoney=0;
	public static int LevelScore=0;
	
	public static int GameMode;
	public const int CLASSIC_MODE_SE =0;
	
	/// <summary>
	/// Loading preferences comes before the scene and state assignments, so those two values always
	/// end as SCENE_ENGINE and NOT_IN_SCENE whatever was saved.
	/// </summary>
	void Awake(){
		DontDestroyOnLoad(this.gameObject);

		GetPrefValues();

		currentLoadedScene = SCENE_ENGINE;
		currentGameState=NOT_IN_SCENE;
	
		AchieCheckTime = AchieCheckTime_Gap;
	}
	
	/// <summary>
	/// Only the "isSound" key decides which branch runs; on the load branch, a key that was never
	/// written comes back as 0 from PlayerPrefs.GetInt.
	/// </summary>
	void GetPrefValues(){
		if(PlayerPrefs.HasKey("isSound")){
			isSound = PlayerPrefs.GetInt ("isSound");
			currentCat =PlayerPrefs.GetInt ("currentCat");
			currentCarState = PlayerPrefs.GetInt ("currentCarState");		
			currentDirection = PlayerPrefs.GetInt ("currentDirection");
			
			currentMoney = PlayerPrefs.GetInt ("currentMoney");
			currentScore = PlayerPrefs.GetInt ("currentScore");
			
			totalCrash = PlayerPrefs.GetInt ("totalCrash");
			totalDistance = PlayerPrefs.GetInt ("totalDistance");
			totalDelivery = PlayerPrefs.GetInt ("totalDelivery");
			totalTime = PlayerPrefs.GetInt ("totalTime");
			totalCarValue = PlayerPrefs.GetInt ("totalCarValue");
			
			isControl_Show = PlayerPrefs.GetInt ("isControl_Show");
			
			highScore = PlayerPrefs.GetInt ("highScore");
			
			
			showTut2 = PlayerPrefs.GetInt ("showTut2");
			
			EasyLevel = PlayerPrefs.GetInt ("EasyLevel");
			MediumLevel = PlayerPrefs.GetInt ("MediumLevel");
			HardLevel = PlayerPrefs.GetInt ("HardLevel");



			EasyMode = PlayerPrefs.GetInt ("EasyMode");
			MediumMode = PlayerPrefs.GetInt ("MediumMode");
			HardMode = PlayerPrefs.GetInt ("HardMode");

			EasyLevelNo = PlayerPrefs.GetInt ("EasyLevelNo");
			RegularLevelNo = PlayerPrefs.GetInt ("RegularLevelNo");
			HardLevelNo = PlayerPrefs.GetInt ("HardLevelNo");

			currentControl = PlayerPrefs.GetInt ("currentControl");

			// This overwrites the three tiers just read from prefs, recomputing them from the
			// level numbers; it must come before the unlock checks, which read those tiers.
			findLevelHardness();

			// For example, EasyLevelNo 12 gives tier EASY_MODE_HARD (3), so MediumMode becomes 1
			// and is saved. The check on 0 means this happens only once.
			if(EasyLevel>=EASY_MODE_HARD && MediumMode ==0){
				MediumMode=1;
				PlayerPrefs.SetInt("MediumMode", MediumMode);
			}
			if(MediumLevel>=MEDIUM_MODE_HARD && HardMode ==0){
				HardMode=1;
				PlayerPrefs.SetInt("HardMode", HardMode);
			}

			// Only a stored 1 turns the tutorial on; 0 or any other value turns it off.
			if (showTut2 == 1) {
				showTut = true;
			} else {
				showTut = false;
			}
			
		}else{
			// First-run defaults; the start money is 1000. This branch does not call
			// findLevelHardness, so the tiers keep their initial value of 1.
			isSound=1;
			
			currentCat =CAT_A;
			currentCarState = SCENE_MAIN_MENU;
			currentDirection = DIR_LEFT;
			
			currentMoney = 1000;
			currentScore = 0;
			
			totalCrash=0;
			totalDistance=0;
			totalDelivery=0;
			totalCarValue=0;
			
			isControl_Show = TRUE;
			currentControl=control_Joystick;
			
			totalTime=0;
			highScore = 0;
			showTut2 = 1;

			
			
			// Writing every key here, including "isSound", makes the next launch take the load
			// branch.
			PlayerPrefs.SetInt("isSound", isSound);
			PlayerPrefs.SetInt ("currentCat", currentCat);
			PlayerPrefs.SetInt ("currentCarState", currentCarState);		
			PlayerPrefs.SetInt ("currentDirection", currentDirection);
			
			PlayerPrefs.SetInt ("currentMoney", currentMoney);
			PlayerPrefs.SetInt ("currentScore", currentScore);
			
			PlayerPrefs.SetInt ("totalCrash", totalCrash);
			PlayerPrefs.SetInt ("totalDistance", totalDistance);
			PlayerPrefs.SetInt ("totalDelivery", totalDelivery);
			PlayerPrefs.SetInt ("totalTime", totalTime);
			PlayerPrefs.SetInt ("totalCarValue", totalCarValue);
			
			PlayerPrefs.SetInt ("isControl_Show", isControl_Show);
			
			PlayerPrefs.SetInt ("highScore", highScore);
			
			PlayerPrefs.SetInt ("showTut2", showTut2);
			
			PlayerPrefs.SetInt ("EasyLevel", EasyLevel);
			PlayerPrefs.SetInt ("MediumLevel", MediumLevel);
			PlayerPrefs.SetInt ("HardLevel", HardLevel);

			PlayerPrefs.SetInt ("EasyMode", EasyMode);
			PlayerPrefs.SetInt ("MediumMode", MediumMode);
			PlayerPrefs.SetInt ("HardMode", HardMode);

			PlayerPrefs.SetInt ("EasyLevelNo", EasyLevelNo);
			PlayerPrefs.SetInt ("RegularLevelNo", RegularLevelNo);
			PlayerPrefs.SetInt ("HardLevelNo", HardLevelNo);

			PlayerPrefs.SetInt ("currentControl", currentControl);

		}
	}

	/// <summary>
	/// Level numbers map to tiers in bands: 6 to 10 gives tier 2, 11 to 15 gives 3, 16 to 20 gives
	/// 4, and anything else, including 1 to 5, 0, negatives and numbers above 20, falls back to
	/// tier 1. For example, RegularLevelNo 16 gives MEDIUM_MODE_VERY_HARD (4).
	/// </summary>
	public void findLevelHardness(){

		if(EasyLevelNo>5 && EasyLevelNo<=10){
			EasyLevel =EASY_MODE_MEDIUM;
		}else if (EasyLevelNo>10 && EasyLevelNo<=15){
			EasyLevel =EASY_MODE_HARD;
		}else if (EasyLevelNo>15 && EasyLevelNo<=20){
			EasyLevel =EASY_MODE_VERY_HARD;
		} else {
			EasyLevel =EASY_MODE_EASY;
		}



		if(RegularLevelNo>5 && RegularLevelNo<=10){
			MediumLevel =MEDIUM_MODE_MEDIUM;
		}else if (RegularLevelNo>10 && RegularLevelNo<=15){
			MediumLevel =MEDIUM_MODE_HARD;
		}else if (RegularLevelNo>15 && RegularLevelNo<=20){
			MediumLevel =MEDIUM_MODE_VERY_HARD;
		} else {
			MediumLevel =MEDIUM_MODE_EASY;
		}



		if(HardLevelNo>5 && HardLevelNo<=10){
			HardLevel =HARD_MODE_MEDIUM;
		}else if (HardLevelNo>10 && HardLevelNo<=15){
			HardLevel =HARD_MODE_HARD;
		}else if (HardLevelNo>15 && HardLevelNo<=20){
			HardLevel =HARD_MODE_VERY_HARD;
		} else {
			HardLevel =HARD_MODE_EASY;
		}
	}
	
	void SetPrefValues(){
	
	}
	
	// Use this for initialization
	void Start () {
		// Uses the AudioSource on this same GameObject through the audio property; any isSound
		// value other than TRUE stops it.
		if(isSound == TRUE){
			audio.Play();
		}else{
			audio.Stop();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// currentTime is never saved, and it stops growing during pause, idle or game over.
		if(currentGameState == GAME_PLAY){
			currentTime+=Time.deltaTime;
		}
		if(currentTime >AchieCheckTime){
			AchieCheckTime=currentTime+AchieCheckTime_Gap;
		}
	}
	
	
	
	/// <summary>
	/// Saves crash, distance, delivery, car value, money and high score; isSound and totalTime are
	/// saved only through their own methods.
	/// </summary>
	public void SetPrefabs_All(){
		SetPrefab_totalCrash();
		SetPrefab_totalDistance();
		SetPrefab_totalDelivery();
		SetPrefab_totalCarValue();
		SetPrefab_currentMoney();
		
		SetPrefab_highScore();
	}
	
	public void SetPrefab_isSound(){
		PlayerPrefs.SetInt ("isSound", isSound);
	}
	
	public void SetPrefab_totalCrash(){
		PlayerPrefs.SetInt ("totalCrash", totalCrash);
	}
	
	public void SetPrefab_totalDistance(){
		PlayerPrefs.SetInt ("totalDistance", totalDistance);
	}
	
	public void SetPrefab_totalDelivery(){
		PlayerPrefs.SetInt ("totalDelivery", totalDelivery);
	}
	public void SetPrefab_totalTime(){
		PlayerPrefs.SetInt ("totalTime", totalTime);
	}
	
	public void SetPrefab_totalCarValue(){
		PlayerPrefs.SetInt ("totalCarValue", totalCarValue);
	}
	
	public void SetPrefab_highScore(){
		PlayerPrefs.SetInt ("highScore", highScore);
	}
	
	public void SetPrefab_currentMoney(){
		PlayerPrefs.SetInt ("currentMoney", currentMoney);
	}
	
}

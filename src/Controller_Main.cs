/*
 * Drives the in-game HUD and round flow for the selected car. Awake spawns the chosen car prefab,
 * Start caches the HUD widgets it later writes to, and Update runs the per-frame steps only while
 * the shared game state is the main-game state. Those steps read and write the static fields of
 * Controller_StaticValues: wave advancement, the customer countdown with game over, the high
 * score, money, speed and gear. The countdown and its timer widgets are shown and reset together
 * whenever there are or are not customers.
 */
using UnityEngine;

public class Controller_Main : MonoBehaviour {

	private UILabel label_RoundTimer
		, label_Money
		, label_Score;
	private UISprite taxiMeter;
	private UILabel speedMeter;
	private UILabel gearMeter;
	private Vector3 carVelocity
		, carAngVelocity;
	private Controller_Message controllerMesg;
	private float blinkTime;
	private float blinkTimeGap = 1f;

	public GameObject scorePrompt
	, timerPrompt  
	, moneyPrompt
	;
	public GameObject timeleft;
	public GameObject[] timerObjects;
	private int timeInSecond;
	private int minuteR;
	private int secondR;
	private string minutes;	//Actual display of minutes
	private string seconds;
	public UILabel timelabel;
	public UILabel scoreLabel;

	public static bool showHighScorePrompt = false;
	
	void Awake () {

		// Values 1 to 5 each spawn their own prefab at the same fixed point; any other value
		// spawns no car. The instance is renamed "Car" because collision handlers such as
		// Controller_HydPB match on that exact name.
		switch (Controller_StaticValues.currentCarToLoad) {
			
		case (1):
		{
			
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefabs/Car_1"), new Vector3(225, 2.25f, 509), Quaternion.identity);
			car.transform.name = "Car";
			NGUITools.SetActive(car, true);
			
		}break;
			
			
		case (2):
		{
			
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefabs/Car_2"), new Vector3(225, 2.25f, 509), Quaternion.identity);
			car.transform.name = "Car";
			NGUITools.SetActive(car, true);
			
		}break;
			
			
		case (3):
		{
			
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefabs/Car_3"), new Vector3(225, 2.25f, 509), Quaternion.identity);
			car.transform.name = "Car";
			NGUITools.SetActive(car, true);

			
		}break;
			
			
		case (4):
		{
			
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefabs/Car_4"), new Vector3(225, 2.25f, 509), Quaternion.identity);
			car.transform.name = "Car";
			NGUITools.SetActive(car, true);

			
			
		}break;
			
			
		case (5):
		{
			
			GameObject car = (GameObject)Instantiate(Resources.Load("Prefabs/Car_5"), new Vector3(225, 2.25f, 509), Quaternion.identity);
			car.transform.name = "Car";
			NGUITools.SetActive(car, true);
			
		}break;
		}

	}
	
	//Initialise labels.
	void Start () {
		// Gets the static "ctx" object of the named Android activity class and calls its hideAds
		// method with true; the using blocks dispose both Java handles.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.games.apps.main.MainPanelActivity")) {
			using (AndroidJavaObject main = jc.GetStatic<AndroidJavaObject>("ctx")) {
				main.Call("hideAds",new object[]{true});
			}
		}
		Controller_StaticValues.currentLoadedScene = Controller_StaticValues.SCENE_GAME;
		Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_ControlOptions;
		// Widgets are found by full hierarchy path, so renaming or moving any of these UI objects
		// breaks this lookup.
		this.label_Money = GameObject.Find ("UI Root/GamePlay/Money/Label").transform.GetComponent<UILabel> ();
		this.label_RoundTimer = timeleft.transform.GetComponent<UILabel> ();
		this.controllerMesg = GameObject.Find ("Controller_Message").transform.GetComponent<Controller_Message> ();
		this.taxiMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter/text").transform.GetComponent<UISprite> ();
		this.speedMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter_2/text").transform.GetComponent<UILabel> ();
		this.gearMeter = GameObject.Find ("UI Root/GamePlay/SpeedoMeter/meter_3/text").transform.GetComponent<UILabel> ();


		// Lowers the volume of the audio source on the Controller_StaticValues object to 0.05.
		GameObject.Find ("Controller_StaticValues").audio.volume = 0.05f;
		
	}
	
	//Update labels
	void Update () {
		
		if (Controller_StaticValues.currentGameState == Controller_StaticValues.gameState_MainGame) {

			this.CheckIfHasCustomer();
			this.UpdateRoundTime();
			this.UpdateScore ();
			this.UpdateMoney ();
			
			this.UpdateSpeedMeter();
			this.UpdateGearMeter ();


		}
	}
	
	void UpdateSpeedMeter()
	{
		// The cast truncates, so a speed of 42.9 shows as "42 mph".
		int speedLabel = (int)Controller_StaticValues.carSpeed;
		this.speedMeter.text = speedLabel.ToString() + " mph";
	}

	void UpdateGearMeter()
	{
		//Settings Gear
		string gearTxt = "0";
		// Gear values outside -1 to 5 leave the default text "0".
		switch (Controller_StaticValues.carGear) {
		case (-1):
		{
			gearTxt = "R Gear";
		}break;
		case 0:
		{
			gearTxt = "0 Gear";
		}break;
		case 1:
		{
			gearTxt = "1st Gear";
		}break;
		case 2:
		{
			gearTxt = "2nd Gear";
		}break;
		case 3:
		{
			gearTxt = "3rd Gear";
		}break;
		case 4:
		{
			gearTxt = "4th Gear";
		}break;
		case 5:
		{
			gearTxt = "5th Gear";
		}break;
		}
		this.gearMeter.text = gearTxt;
	}


	void CheckIfHasCustomer(){

		// A change of switchToWave is copied into currentWave one frame later. Only when the two
		// match and no pickups or drops remain does the wave advance, so at most one step happens
		// per frame.
		if (Controller_StaticValues.currentWave != Controller_StaticValues.switchToWave) {
			Controller_StaticValues.currentWave = Controller_StaticValues.switchToWave;
		} else {
						
						if (Controller_StaticValues.totalPickAvailable == 0
								&& Controller_StaticValues.totalDropAvailable == 0) {

								Controller_StaticValues.switchToWave++;

								// Wraps after the last wave: 32 becomes 33, which is reset to 1.
								if (Controller_StaticValues.switchToWave > 32) {
										Controller_StaticValues.switchToWave = 1;
								}
						}
				}

		//Activate timer

		if(Controller_StaticValues.currentCustomerCount <=0){
	
			// The limit is reset to 60 only when the timer's visibility changes, so the countdown
			// restarts each time customers appear or all leave.
			if(NGUITools.GetActive(timeleft) == true){
				Controller_StaticValues.currentRound_TimeLimit = 60;
				NGUITools.SetActive(timeleft, false);
				for (int i = 0; i < timerObjects.Length; i++) {
						NGUITools.SetActive(timerObjects[i], false);
				}				
				
			}

		}else{

			if(NGUITools.GetActive(timeleft) == false){
				Controller_StaticValues.currentRound_TimeLimit = 60;
				NGUITools.SetActive(timeleft, true);
				for (int i = 0; i < timerObjects.Length; i++) {
					NGUITools.SetActive(timerObjects[i], true);
					}
			}

		}


	}
	
	void UpdateRoundTime()
	{
		int currentRoundTime = 1;
		if (Controller_StaticValues.currentCustomerCount > 0)
		{
			
			// Decrements the shared limit in place and truncates, so 59.98 seconds reads as 59.
			// Any reading below 60 therefore blinks almost from the start.
			currentRoundTime = (int)(Controller_StaticValues.currentRound_TimeLimit -= Time.deltaTime);
			if (currentRoundTime < 60)
			{
				
				// The number stays visible while blinkTime builds up to one second, then a single
				// frame shows blank text and the cycle restarts.
				if (this.blinkTime >= this.blinkTimeGap)
				{
					this.blinkTime = 0;
					this.label_RoundTimer.text = string.Empty;
				}else{
					this.blinkTime += Time.deltaTime;
					this.label_RoundTimer.text = currentRoundTime.ToString() ;
				}
				
			}else{		
				this.blinkTime = 0;
				this.label_RoundTimer.text = currentRoundTime.ToString() ;
			}
			
			// Truncation makes this true once fewer than 1 second remains, because (int)0.9 is 0.
			// It ends the game only if currentTime is above 10.
			if (currentRoundTime <= 0)
			{
				if (Controller_StaticValues.currentTime > 10f){
				
					//Message - You ran out of Time!
					Controller_StaticValues.currentGameState = Controller_StaticValues.gameState_GameOver;
					GameObject.Find("UI Root").transform.GetComponent<Controller_GUIController>().SetGameOver ();
				}
				
			}

		}
		
	}
	
	void UpdateScore()
	{
		// The current score overwrites the high score every frame once it ties or exceeds it.
		// Because the flag is static, the message appears only the first time, until something
		// resets the flag.
		if (Controller_StaticValues.currentScore >= Controller_StaticValues.highScore && Controller_StaticValues.currentScore > 0)
		{
			Controller_StaticValues.highScore = Controller_StaticValues.currentScore;


			if (showHighScorePrompt == false)
			{
				showHighScorePrompt = true;
				controllerMesg.ShowLowerMessage ("You Made New High Score.");
			}
			
		}
		
	}
	
	void UpdateMoney()
	{
		label_Money.text = Controller_StaticValues.currentMoney.ToString ();
	}
}

/*
 * Drives the main menu scene. At Start it hides every submenu panel, copies saved progress from
 * PlayerPrefs into Controller_StaticValues, unlocks later carrier modes and fills the progress
 * bars. The byte currentMenu records which panel is open, and each Clicked_ handler checks it
 * before swapping panel visibility and updating it, so a button acts only from its expected panel.
 * Update routes the Escape key through the same state, and the gamelogic_engine.is_active_menu
 * flag makes the main panel reappear later in the same Update pass. Calls through a native Android
 * bridge toggle ads, sign-in, leaderboards, sharing and exit, while swipes or Prev/Next rotate a
 * six-option carousel whose centre entry Clicked_CurrentButton dispatches.
 */
using UnityEngine;

public class Controller_MainMenu : MonoBehaviour
{
    #region Buttons_Status
	/// <summary>
	/// Values held in currentMenu; each names the panel now open, and handlers compare against them
	/// before acting, so two panels are never treated as open at once.
	/// </summary>
	private const byte MAIN_MENU	= 1;
	private const byte ACHI_MENU	= 2;
	private const byte ABOUT_MENU	= 3;
	private const byte LICE_MENU	= 4;
	private const byte HELP_MENU	= 5;
	private const byte LOAD_MENU	= 6;
	private const byte EXIT_MENU    = 7;
	private const byte LEVEL_MENU = 8;
	private const byte CARRIER_MENU = 9;
	private const byte NONE			= 99;

	private GameObject button_Current;
	private GameObject button_Prev;
	private GameObject button_Next;

    private GameObject gameObject_MainMenu;
    private GameObject gameObject_AboutMenu;
	private GameObject gameObject_AchieMenu;
    private GameObject gameObject_LicenseMenu;
	private GameObject gameObject_HelpMenu;
	private GameObject gameObject_LoadMenu;
	private GameObject gameObject_LevelMenu;
	private GameObject gameObject_CarrierMenu;

	public Sprite Medium_lock;
	public Sprite Medium_Unlock;
	
	public Sprite Hard_lock;
	public Sprite Hard_Unlock;
	
	public UI2DSprite Medium_mode;
	public UI2DSprite Hard_mode;
	private UILabel achievementDetail;
    #endregion

    /// <summary>
    /// Single source of truth for which panel is shown; every show/hide pair in the handlers below
    /// must be paired with an update of this field or Escape and the guards go out of step.
    /// </summary>
    private byte currentMenu;
	private byte switchToMenu;

    private float touch_StartTime;
	private float touch_EndTime;
	private Vector2 touch_StartPos;
	private Vector2 touch_EndPos;
	
	private float currentTime;

	private GameObject PrivacyPolicyPrompt;
	private GameObject ResetScrollView;
	private GameObject Exit_Prompt;
	public Sprite[] SOUND;
	public GameObject SoundOn;

	public GameObject Bar_1;       
	public GameObject Bar_2;
	public GameObject Bar_3;  

	private bool is_login;

	public GameObject tickMark;

	/// <summary>
	/// Index of the Lic_N child currently shown, kept within 1 to 9 by the next/previous handlers.
	/// </summary>
	private byte currentLicenceShow = 1;
    #region rightLeftButtons
    /// <summary>
    /// Carousel indices, all wrapping within 1..totalOptionButton; starting at 1, 2, 3 puts option
    /// 2 (Play) in the centre.
    /// </summary>
    private byte totalOptionButton = 6;
	private byte currentOptionButton = 2;
	private byte prevOptionButton = 1;
	private byte nextOptionButton = 3;
	
	/// <summary>
	/// Horizontal swipe distance in pixels; Start replaces this with 10% of the screen width, e.g.
	/// 108 px on a 1080 px wide screen.
	/// </summary>
	private float touchThreshold_X = 0.05f * Screen.width;

    #endregion

	/// <summary>
	/// Count returned by Controller_AchieManager.GetLice; ShowLicence hides the Background of any
	/// licence whose index is within this count.
	/// </summary>
	private int totalLicence = 1;
	void Start ()
	{
		// Ad layout 0,0 belongs to the main menu; Clicked_Play switches to 1,0 and
		// Clicked_Back_LevelMenu restores 0,0.
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				androidPlugin.Call("setAdLayout",0,0);
			}
		}
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				androidPlugin.Call("hideAds",false);
			}
		}
		// GameObject.Find only returns active objects, so every lookup here must run before the
		// SetActive(false) calls further down hide them.
		PrivacyPolicyPrompt           = GameObject.Find("UI Root/privacy_policy_prompt");
		ResetScrollView              = GameObject.Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar");

		// Marks the engine as loaded but not inside a game scene.
		Controller_StaticValues.currentLoadedScene   = Controller_StaticValues.SCENE_ENGINE;
		Controller_StaticValues.currentGameState     = Controller_StaticValues.NOT_IN_SCENE;

		gameObject_MainMenu   = GameObject.Find("UI Root/MainMenu");
		gameObject_AboutMenu  = GameObject.Find("UI Root/AboutMenu");
		gameObject_AchieMenu  = GameObject.Find("UI Root/Achievment");
		gameObject_LicenseMenu= GameObject.Find("UI Root/LicenseMenu");
		gameObject_HelpMenu   = GameObject.Find("UI Root/HelpMenu");
		gameObject_LoadMenu   = GameObject.Find("UI Root/LoadingMenu");
		gameObject_LevelMenu   = GameObject.Find("UI Root/LevelMenu");
		gameObject_CarrierMenu = GameObject.Find("UI Root/CarrierMenu");
		achievementDetail     = GameObject.Find("UI Root/Achievment/Detail").transform.GetComponent<UILabel>();
        Exit_Prompt                  = GameObject.Find("UI Root/Exit_prompt");

        // Recomputed here so the threshold reflects the screen width at scene start.
        touchThreshold_X     = 0.1f * Screen.width;

		button_Current		= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current");
		button_Prev		        = GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Prev");
		button_Next		        = GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Next");

        // Everything except the main menu panel starts hidden, matching currentMenu = MAIN_MENU
        // below.
        NGUITools.SetActive( gameObject_AboutMenu  , false );        
        NGUITools.SetActive( gameObject_AchieMenu  , false );
        NGUITools.SetActive( gameObject_LicenseMenu, false );
        NGUITools.SetActive( gameObject_HelpMenu   , false ); 
		NGUITools.SetActive( gameObject_LoadMenu   , false ); 

		NGUITools.SetActive( PrivacyPolicyPrompt    , false ); 
		NGUITools.SetActive(gameObject_CarrierMenu,false);
		NGUITools.SetActive(gameObject_LevelMenu, false);
		
		NGUITools.SetActive(Exit_Prompt    , false );

		currentMenu			= MAIN_MENU;
		// Sets music volume on the audio source of the shared Controller_StaticValues object.
		GameObject.Find ("Controller_StaticValues").audio.volume = 0.4f;
		// A missing "showTut2" key reads as 0, so the tutorial is off until the help panel toggle
		// stores 1.
		Controller_StaticValues.showTut = PlayerPrefs.GetInt ("showTut2") == 1;
		if (Controller_StaticValues.showTut) {     
			NGUITools.SetActive( tickMark , true ); 
		} else {
			NGUITools.SetActive( tickMark , false ); 
		}

		// The score is only submitted when a high score has been saved before.
		if (PlayerPrefs.HasKey ("highScore")) {
			LeaderBoard_Submit_Score (PlayerPrefs.GetInt ("highScore"));		//submiting score
		}
		//setting up bars in menu  
		FindLevelThings ();
		// FindLevelThings has already written the MediumMode and HardMode keys read below, so a
		// fresh unlock shows on this visit. Example: EasyLevelNo 7 gives 35, a fill of 0.35 and
		// the label "35 %".
		float percentage= cal_percentage (PlayerPrefs.GetInt ("EasyLevelNo"));
		Bar_1.transform.FindChild ("bar_1").GetComponent<UISprite> ().fillAmount = percentage/100.0f ;
		Bar_1.transform.FindChild ("Label").GetComponent<UILabel> ().text = percentage +" %";
		
		
		// A locked mode shows its lock sprite and hides its bar completely.
		if (PlayerPrefs.GetInt ("MediumMode") == 1) {
			Debug.Log ("MediumMode"+percentage);
			Medium_mode.sprite2D  = Medium_Unlock;
			percentage= cal_percentage (PlayerPrefs.GetInt ("RegularLevelNo"));
			Bar_2.transform.FindChild("bar_2").GetComponent<UISprite>().fillAmount = percentage/100.0f ;
			Bar_2.transform.FindChild ("Label").GetComponent<UILabel> ().text = percentage +" %";
		} else {
			Medium_mode.sprite2D  = Medium_lock;
			Bar_2.SetActive(false);
		}
		
		if (PlayerPrefs.GetInt ("HardMode") == 1) {
			Hard_mode.sprite2D = Hard_Unlock;
			percentage= cal_percentage (PlayerPrefs.GetInt ("HardLevelNo"));
			Bar_3.transform.FindChild("bar_3").GetComponent<UISprite>().fillAmount = percentage/100.0f ;
			Bar_3.transform.FindChild ("Label").GetComponent<UILabel> ().text = percentage +" %";
		} else {
			Hard_mode.sprite2D = Hard_lock;
            Bar_3.SetActive(false);
		}


		
	}
	/// <summary>
	/// Integer percentage of 20 levels, truncated: 7 gives 7*100/20 = 35, 3 gives 15; values above
	/// 20 give more than 100.
	/// </summary>
	int cal_percentage(int value)
	{
		int total = 20; // total number of level crossed in each mode.
		return (int) (value *100f / total);
	}
	
	/// <summary>
	/// Loads the three level counters, maps them to difficulty bands, then unlocks the next mode.
	/// The unlock only moves a flag from 0 to 1 and persists it, so nothing here relocks a mode.
	/// </summary>
	public void FindLevelThings() {
		Controller_StaticValues.EasyLevelNo = PlayerPrefs.GetInt ("EasyLevelNo");
		Controller_StaticValues.RegularLevelNo = PlayerPrefs.GetInt ("RegularLevelNo");
		Controller_StaticValues.HardLevelNo = PlayerPrefs.GetInt ("HardLevelNo");
		findLevelHardness ();
		// next mode for unlock
		if (Controller_StaticValues.EasyLevel >= Controller_StaticValues.EASY_MODE_HARD && Controller_StaticValues.MediumMode == 0) {
			Controller_StaticValues.MediumMode = 1;
			PlayerPrefs.SetInt ("MediumMode", Controller_StaticValues.MediumMode);
		}
		if (Controller_StaticValues.MediumLevel >= Controller_StaticValues.MEDIUM_MODE_HARD && Controller_StaticValues.HardMode == 0) {
			Controller_StaticValues.HardMode = 1;
			PlayerPrefs.SetInt ("HardMode", Controller_StaticValues.HardMode);
		}
	}
	
	//will set the controller valuse for easy medium and hard mode
	public void findLevelHardness()
	{
		// 20 is the total no of level picked , if changed must be changed below too.
		if (Controller_StaticValues.EasyLevelNo > 5 && Controller_StaticValues.EasyLevelNo <= 10) {
			// Bands of five levels: 6-10 gives MEDIUM, 11-15 HARD, 16-20 VERY_HARD, and 0-5 or any
			// value outside 1-20 falls to EASY. Example: 10 is MEDIUM, 11 is HARD, 21 is EASY.
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_MEDIUM;
		} else if (Controller_StaticValues.EasyLevelNo > 10 && Controller_StaticValues.EasyLevelNo <= 15) {
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_HARD;
		} else if (Controller_StaticValues.EasyLevelNo > 15 && Controller_StaticValues.EasyLevelNo <= 20) {
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_VERY_HARD;
		} else {
			Controller_StaticValues.EasyLevel = Controller_StaticValues.EASY_MODE_EASY;
		}		
		
		// Same banding for the regular mode counter.
		if (Controller_StaticValues.RegularLevelNo > 5 && Controller_StaticValues.RegularLevelNo <= 10) {
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_MEDIUM;
		} else if (Controller_StaticValues.RegularLevelNo > 10 && Controller_StaticValues.RegularLevelNo <= 15) {
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_HARD;
		} else if (Controller_StaticValues.RegularLevelNo > 15 && Controller_StaticValues.RegularLevelNo <= 20) {
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_VERY_HARD;
		} else {
			Controller_StaticValues.MediumLevel = Controller_StaticValues.MEDIUM_MODE_EASY;
		}
		// Same banding for the hard mode counter.
		if (Controller_StaticValues.HardLevelNo > 5 && Controller_StaticValues.HardLevelNo <= 10) {
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_MEDIUM;
		} else if (Controller_StaticValues.HardLevelNo > 10 && Controller_StaticValues.HardLevelNo <= 15) {
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_HARD;
		} else if (Controller_StaticValues.HardLevelNo > 15 && Controller_StaticValues.HardLevelNo <= 20) {
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_VERY_HARD;
		} else {
			Controller_StaticValues.HardLevel = Controller_StaticValues.HARD_MODE_EASY;
		}	
	}

	//submiting score to leaderboard
	void LeaderBoard_Submit_Score(int score) {
		// Asks the native side whether the player is signed in and keeps the answer in is_login,
		// which Clicked_Facebook also refreshes before use.
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				is_login = androidPlugin.Call<bool>("isLogin");
			}
		}
		if (is_login) {
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					// Posts the score under the "Best Score" label only when signed in; otherwise
					// the score is dropped.
					androidPlugin.Call("submitScoreOnGBoard",score,"Best Score");
				}
			}
		} 
	}

	#region Privacy Policy handling
	public void OnPrivacyClick( )
	{
		NGUITools.SetActive( PrivacyPolicyPrompt, true );
		// Resets the scroll bar to the top so every opening of the prompt starts at the beginning.
		ResetScrollView.GetComponent<UIScrollBar>().value = 0;
	}
	public void OnprivacyBackClick( )
	{
		NGUITools.SetActive( PrivacyPolicyPrompt, false );
	}
	#endregion
	/// <summary>
	/// Per frame: advance the clock, read input, handle Escape, then restore the main panel if a
	/// flag asked for it.
	/// </summary>
	void Update()
	{
		UpdateTime();
		InputHandler();

		// BACK BUTTON HANDLER
		if(Input.GetKeyDown(KeyCode.Escape)){
			// The privacy prompt overlays without changing currentMenu, so Escape closes it first
			// before any menu state is considered.
			if(NGUITools.GetActive(PrivacyPolicyPrompt)){
				NGUITools.SetActive( PrivacyPolicyPrompt , false );
			}else if(currentMenu == MAIN_MENU){

				// Escape on the main menu opens the exit prompt, hides ads and hides the plus-one
				// button on the native side.
				currentMenu = EXIT_MENU;
				NGUITools.SetActive( gameObject_MainMenu, false );
				
				gamelogic_engine.is_show_prompt = true;
				NGUITools.SetActive( Exit_Prompt , true );
				
				using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
				{
					using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
					{
						androidPlugin.Call("hideAds",true);
					}
				}
				using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
				{
					using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
					{
						androidPlugin.Call("hideplusOneButton",false);
					}
				}
			}else if (currentMenu == EXIT_MENU) {
				currentMenu = MAIN_MENU;
				gamelogic_engine.is_show_prompt = false;
				gamelogic_engine.is_active_menu = true;
				NGUITools.SetActive( Exit_Prompt, false );
				using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
				{
					using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
					{
						androidPlugin.Call("hideAds",false);
					}
				}
			}else if(currentMenu == ACHI_MENU){
				Clicked_Back_AchieMenu();
			}else if(currentMenu == ABOUT_MENU){
				Clicked_Back_AboutMenu();
			}else if(currentMenu == LICE_MENU){
				Clicked_Back_LiceMenu();
			}else if(currentMenu == HELP_MENU){
				Clicked_Back_HelpMenu();
			}
			else if (currentMenu == LEVEL_MENU)
			{
				Clicked_Back_LevelMenu();
			}
			else if (currentMenu == CARRIER_MENU)
			{
				Clicked_Back_CarrierMenu();
			}
		}
		
		// Consumes the flag once: the main panel is shown, state reset to MAIN_MENU and the
		// plus-one button shown again.
		if( gamelogic_engine.is_active_menu )
		{
			gamelogic_engine.is_active_menu = false;
			
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					androidPlugin.Call("hideplusOneButton",true);
				}
			}
		}
	}

	private void UpdateTime()
	{
		// Running clock used to timestamp the start and end of swipes.
		currentTime += Time.deltaTime;
	}



	#region 	Achievements Handling

	/// <summary>
	/// Opening the level menu resets the wave counters to 0 and 1 and switches the ad layout for
	/// that panel.
	/// </summary>
	public void Clicked_Play()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive( gameObject_MainMenu, false );
			Controller_StaticValues.showTutOnce = true;
			currentMenu = LEVEL_MENU;
			Controller_StaticValues.currentWave = 0;
			Controller_StaticValues.switchToWave = 1;
			NGUITools.SetActive(gameObject_LevelMenu,true);
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					androidPlugin.Call("setAdLayout",1,0);
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the loading panel and loads the garage after 0.5 s. Invoke finds LoadGarage by name,
	/// so renaming that method breaks these delayed calls.
	/// </summary>
	public void ClickedQuickPlay()  // when normal mode is choosen...
	{
		NGUITools.SetActive(gameObject_LoadMenu,true);
		NGUITools.SetActive(gameObject_LevelMenu,false);
        Controller_StaticValues.GameMode = Controller_StaticValues.CLASSIC_MODE_SE;
        Invoke("LoadGarage", 0.5f);
	}

    /// <summary>
    /// Sets GameMode to 1 and moves to the carrier difficulty panel, which Escape returns to the
    /// level menu.
    /// </summary>
    public void ClickedCarrierPlay()
	{
		currentMenu = CARRIER_MENU;
		Controller_StaticValues.GameMode = 1;
		NGUITools.SetActive(gameObject_LevelMenu,false);
		NGUITools.SetActive(gameObject_CarrierMenu,true);
	}
	
	/// <summary>
	/// The rookie difficulty needs no unlock check.
	/// </summary>
	public void Clickedrookie ()
	{
		Controller_StaticValues.CarrierMode = Controller_StaticValues.EASY_MODE;
		NGUITools.SetActive(gameObject_CarrierMenu,false);
		Invoke ("LoadGarage",0.5f);
		
	}
	
	public void Clickedregular ()
	{
		// Only acts when the mode's saved flag is 1; otherwise the click does nothing and the
		// carrier panel stays open.
		if (PlayerPrefs.GetInt ("MediumMode") == 1) {
			Controller_StaticValues.CarrierMode = Controller_StaticValues.MEDIUM_MODE;			
			NGUITools.SetActive (gameObject_CarrierMenu, false);
			Invoke ("LoadGarage",0.5f);
		}
	}
	public void Clickedmaster ()
	{
		// Same unlock check as Clickedregular, against the "HardMode" key.
		if (PlayerPrefs.GetInt ("HardMode") == 1) {
			Controller_StaticValues.CarrierMode = Controller_StaticValues.HARD_MODE;			
			NGUITools.SetActive (gameObject_CarrierMenu, false);
			Invoke ("LoadGarage",0.5f);
		}
	}
	
	void LoadGarage()
	{	
		// Loads by scene name, so Scene_Garage must be in the build's scene list.
		Application.LoadLevel("Scene_Garage");
	}
	
	public void Clicked_Facebook()
	{
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				// Refreshes sign-in state from the native side before choosing an action.
				is_login = androidPlugin.Call<bool>("isLogin");
			}
		} 
		
		// is_login is not re-read after the sign-in call, so one click either starts sign-in or
		// opens leaderboards, never both.
		if (!is_login) {
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					androidPlugin.Call("onSignInButtonClicked");
				}
			}
		}		
		if (is_login) {
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					androidPlugin.Call("onShowLeaderboardsRequested");
				}
			}
		}
	}
	
	public void Clicked_Share()
	{
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				// Passes a share message to the native side; the returned string is discarded.
				androidPlugin.Call<string>("ShareOption"," check it out 'City  Driving' -http://play.google.com/store/apps/details?id=com.example.citydriving");
			}
		}
	}

	/// <summary>
	/// Only works from the help panel, flipping the static flag, the tick mark and the "showTut2"
	/// key together so they stay in step.
	/// </summary>
	public void Clicked_ShowTutorial()
	{
		if(currentMenu == HELP_MENU)
		{
			if (Controller_StaticValues.showTut) {
				Controller_StaticValues.showTut = false ;
				NGUITools.SetActive( tickMark , false );
				PlayerPrefs.SetInt("showTut2" , 0);
			}else {
				Controller_StaticValues.showTut = true;
				NGUITools.SetActive( tickMark , true );
				PlayerPrefs.SetInt("showTut2" , 1);
			}
		}
	}
	
	/// <summary>
	/// Runs the action of the centre carousel option. Example: after one IncOption from the start,
	/// the centre is 3 and the sound toggle runs.
	/// </summary>
	public void Clicked_CurrentButton()
	{
		if (currentMenu == MAIN_MENU) {
			switch (currentOptionButton) {
			case 1:
				Clicked_About ();
				break;
			case 2:
				Clicked_Play ();
				break;
			case 3:
				Clicked_Sound ();
				break;
			case 4:
				Clicked_Achievment ();
				break;
			case 5:
				Clicked_License ();
				break;
			case 6:
				Clicked_Help ();
				break;
			}
		}
	}




	public void Clicked_Achievment()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive( gameObject_MainMenu, false );
			NGUITools.SetActive( gameObject_AchieMenu, true );
			currentMenu = ACHI_MENU;
			// Resets the detail text each time so a description from the previous visit does not
			// linger.
			SetDefaultText_Achie();
			GameObject.Find("Controller_AchieManager").transform.GetComponent<Controller_AchieManager>().OpenAchie();
		}
	}
	#endregion

    #region SOUND
    public void Clicked_Sound()
    {
        // Anything other than 1 counts as off, so the toggle sets it to 1 and starts playback.
        if (Controller_StaticValues.isSound == 1)
        {
            Controller_StaticValues.isSound = 0;    // sound is off 
			GameObject.Find("Controller_StaticValues").audio.Stop();
        }
        else
        {
            Controller_StaticValues.isSound = 1;    // sound is On
			GameObject.Find("Controller_StaticValues").audio.Play();
        }
        // Saves the new sound setting, then updates the button sprite to match.
        GameObject.Find("Controller_StaticValues").GetComponent<Controller_StaticValues>().SetPrefab_isSound();
        ChangeTexture();
    }
    #endregion
    #region License

	public void Clicked_License()
	{
		if (currentMenu == MAIN_MENU) {
			NGUITools.SetActive (gameObject_MainMenu, false);
			NGUITools.SetActive (gameObject_LicenseMenu, true);
			currentMenu = LICE_MENU;
			// Each visit starts at the first licence and re-reads how many licences are counted.
			currentLicenceShow = 1;
			totalLicence = GameObject.Find ("Controller_AchieManager").transform.GetComponent<Controller_AchieManager> ().GetLice ();
			ShowLicence ();
		}
	}

	public void Clicked_NextLicence()
	{
		if(currentMenu == LICE_MENU)
		{
			currentLicenceShow ++;

			// The cap of 9 matches the Lic_1..Lic_9 children ShowLicence loops over; raising it
			// needs more children and a wider loop.
			if( currentLicenceShow > 9 )	// increase carefully..
			{
				currentLicenceShow = 9;
			}

			ShowLicence();
		}
	}

	public void Clicked_PrevLicence()
	{
		if(currentMenu == LICE_MENU)
		{			
			currentLicenceShow --;
			
			// From 1 the byte becomes 0 and is clamped back to 1, so it never wraps to 255.
			if( currentLicenceShow < 1 )
			{
				currentLicenceShow = 1;
			}
			ShowLicence();
		}
	}
	#endregion

	#region rest stuff

	private void ShowLicence()
	{
		// Activates only the child whose number equals currentLicenceShow and hides the rest; a
		// missing Lic_N child makes FindChild return null and throws. Example: totalLicence 3 and
		// index 2 hides Background, index 5 leaves it as it was.
		for (int i = 1; i < 10; i++) {
			if (currentLicenceShow == i) {
				NGUITools.SetActive( gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject , true );
				if( totalLicence >= currentLicenceShow )
				{
					NGUITools.SetActive( gameObject_LicenseMenu.transform.FindChild("Lic_"+i).transform.FindChild("Background").gameObject , false );
				}
			} else {
				NGUITools.SetActive( gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject , false );
			}
		}

	}
	
	public void Clicked_About()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive( gameObject_MainMenu, false );
			NGUITools.SetActive( gameObject_AboutMenu, true );
			currentMenu = ABOUT_MENU;
		}
	}
	
	public void Clicked_Help()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive( gameObject_MainMenu, false );
			NGUITools.SetActive( gameObject_HelpMenu, true );
			currentMenu = HELP_MENU;
		}
	}

	public void Clicked_Back()
	{
		// Covers the main, achievement, about, license and help states; any other value does
		// nothing.
		switch(currentMenu)
		{
		case MAIN_MENU:	Clicked_Back_MainMenu(); 	break;
		case ACHI_MENU:	Clicked_Back_AchieMenu(); 	break;	
		case ABOUT_MENU:	Clicked_Back_AboutMenu(); 	break;	
		case LICE_MENU:	Clicked_Back_LiceMenu(); 	break;	
		case HELP_MENU:	Clicked_Back_HelpMenu(); 	break;			
		};		
	}
	
	public void Clicked_Back_MainMenu()
	{
	}
	
	public void Clicked_Back_AboutMenu()
	{
		// Each back handler checks its own state first, so a stray call from another panel changes
		// nothing.
		if(currentMenu == ABOUT_MENU)
		{
			NGUITools.SetActive( gameObject_AboutMenu, false );
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
		}
	}
	
	public void Clicked_Back_AchieMenu()
	{
		if(currentMenu == ACHI_MENU)
		{
			NGUITools.SetActive( gameObject_AchieMenu, false );
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
		}
	}
	public void Clicked_Back_LiceMenu()
	{
		if(currentMenu == LICE_MENU)
		{
			NGUITools.SetActive( gameObject_LicenseMenu, false );
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
		}
	}
	
	public void Clicked_Back_HelpMenu()
	{
		if(currentMenu == HELP_MENU)
		{
			NGUITools.SetActive( gameObject_HelpMenu, false );
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
		}
	}
	
	public void Clicked_Back_LevelMenu()
	{
		if (currentMenu == LEVEL_MENU) {				
			// Restores the main menu ad layout that Clicked_Play changed.
			using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
			{
				using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
				{
					androidPlugin.Call("setAdLayout",0,0);
				}
			}
			NGUITools.SetActive(gameObject_LevelMenu,false);
			NGUITools.SetActive( gameObject_MainMenu, true );
			currentMenu = MAIN_MENU;
		}
	}

	public void Clicked_Back_CarrierMenu()
	{
		// Carrier back returns to the level menu, not the main menu.
		if(currentMenu == CARRIER_MENU)
		{
			NGUITools.SetActive( gameObject_CarrierMenu, false );
			NGUITools.SetActive( gameObject_LevelMenu, true );
			currentMenu = LEVEL_MENU;
		}
	}
	#endregion

    #region ARROWS
	private void SetDefaultText_Achie()
	{
		// Default prompt shown whenever the achievements panel opens.
		achievementDetail.text = "Press Any Achievment to see details. ";
	}
	
	public void Clicked_Achieve_1()
	{
		// Each achievement button writes a fixed description into the shared detail label.
		achievementDetail.text = "SMART RIDER - Travel 1000 km";
	}
	
	public void Clicked_Achieve_2()
	{
		achievementDetail.text = "CRAZY RUNNER - Travel 10,000 km";
	}
	
	public void Clicked_Achieve_3()
	{
		achievementDetail.text = "AMAZING RUN - Travel 50,000 km";
	}
	
	public void Clicked_Achieve_4()
	{
		achievementDetail.text = "DOWNTOWN CHASER - Travel 1,00,000 km";
	}
	
	public void Clicked_Achieve_5()
	{
		achievementDetail.text = "LITTLE WRECKER - Make 50 Car Crashes";
	}
	
	public void Clicked_Achieve_6()
	{
		achievementDetail.text = "ROAD SLAMMER - Make 100 Car Crashes";
	}
	
	public void Clicked_Achieve_7()
	{
		achievementDetail.text = "DEMOLISHER - Make 500 Car Crashes";
	}
	
	public void Clicked_Achieve_8()
	{
		achievementDetail.text = "DOWNTOWN CRUSHER - Make 1000 Car Crashes";
	}
	
	public void Clicked_Achieve_9()
	{
		achievementDetail.text = "FIRST MEAT - Make 10 Successful Customer Drop.";
	}
	
	public void Clicked_Achieve_10()
	{
		achievementDetail.text = "TOWN TRAVELLER - Make 50 Successful Customer Drop.";
	}
	
	public void Clicked_Achieve_11()
	{
		achievementDetail.text = "PEOPLES' CHOICE - Make 500 Successful Customer Drop.";
	}
	
	public void Clicked_Achieve_12()
	{
		achievementDetail.text = "DOWNTOWN CHAUFFEUR - Make 1000 Successful Customer Drop.";
	}
	
	public void Clicked_Achieve_13()
	{
		achievementDetail.text = "LAUNCH 800 - Unlock 1st Engine";
	}
	
	public void Clicked_Achieve_14()
	{
		achievementDetail.text = "LATINO HEAT - Unlock 2nd Engine";
	}
	
	public void Clicked_Achieve_15()
	{
		achievementDetail.text = "BULL DOG - Unlock 3rd Engine";
	}
	
	public void Clicked_Achieve_16()
	{
		achievementDetail.text = "HOT STREAK - Unlock 4th Engine";
	}
     #endregion

    #region Right-Left Button  Handling

	public void Clicked_Prev()
	{
		// Arrow buttons only rotate the carousel while the main menu is open; swipes in
		// MakeCalculation do not check this.
		if (currentMenu == MAIN_MENU) {
			DecOption ();
		}
	}
	
	public void Clicked_Next()
	{
		if (currentMenu == MAIN_MENU) {
			IncOption ();
		}
	}
	
	private void ChangeTexture()  //  to handle sound texture
	{
		// SOUND[0] is the on sprite and SOUND[1] the off sprite, so the array needs at least two
		// entries.
		if (Controller_StaticValues.isSound == 1) {
			SoundOn.transform.GetComponent<UI2DSprite> ().sprite2D = SOUND [0];
		} else {
			SoundOn.transform.GetComponent<UI2DSprite> ().sprite2D = SOUND [1];
		}
	}
	
	private void IncOption()
	{
		// Shifts the window one step: prev 1, cur 2, next 3 becomes 2, 3, 4. When next reaches 7
		// it wraps to 1, e.g. 5, 6, 7 becomes 5, 6, 1.
		prevOptionButton	= currentOptionButton;
		currentOptionButton	= nextOptionButton;
		nextOptionButton	= (byte) (nextOptionButton + 1);
		
		if(nextOptionButton > totalOptionButton)
		{
			nextOptionButton = 1;
		}
	}
	private void DecOption()
	{
		// Mirror of IncOption: from 1, 2, 3, prev drops to 0 and wraps to 6, giving 6, 1, 2.
		nextOptionButton	= currentOptionButton;
		currentOptionButton	= prevOptionButton;
		prevOptionButton	= (byte) (prevOptionButton - 1);
		
		if(prevOptionButton < 1)
		{
			prevOptionButton = totalOptionButton;
		}
	}
	#endregion

    #region Touch Handling
	private void InputHandler()
	{
		if (Input.touchCount > 0 && Input.touchCount < 1) { 	// for handling slidding on left and right button
			Touch touch = Input.GetTouch(0);
			
			switch (touch.phase) {
	        case TouchPhase.Began:
					
					touch_StartPos  = touch.position;
	                touch_StartTime = currentTime;		
				
	                break;								
	        case TouchPhase.Ended:
					
					touch_EndPos	= touch.position;
					touch_EndTime   = currentTime;

					MakeCalculation();			
					break;
			}
			
		}
		
		// Left mouse press and release give the start and end points of a swipe, and the release
		// triggers the calculation.
		if (Input.GetMouseButtonDown (0)) {				// for testing by Mouse

			touch_StartPos  = Input.mousePosition;
			touch_StartTime = currentTime;
			
		} else if (Input.GetMouseButtonUp (0)) {	
			
			touch_EndPos	= Input.mousePosition;
			touch_EndTime   = currentTime;
			
			MakeCalculation();
		}
	}
	
	private void MakeCalculation()
	{
		// Only the horizontal change matters; vertical movement is ignored.
		Vector2 finalPos = touch_EndPos - touch_StartPos;
		
		if( finalPos.x < -touchThreshold_X || finalPos.x > touchThreshold_X ) 
		{
			// Dragging left past the threshold advances the carousel and dragging right moves
			// back. Example: threshold 108, x from 600 to 450 gives -150, so IncOption runs; a 100
			// px drag does nothing.
			if (finalPos.x < -touchThreshold_X) {
				IncOption();
			} else {
				DecOption();
			}
		}
	}
	
	void exit_yes()
	{
		// Restores menu state, flags and ads before asking the native activity to close.
		exit_no ();
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				androidPlugin.Call("exit_Activity");
			}
		}
	}
	void exit_no()
	{
		// Same steps as a second Escape on the exit prompt, handing the main panel back to Update
		// through is_active_menu.
		currentMenu = MAIN_MENU;
		gamelogic_engine.is_show_prompt = false;
		gamelogic_engine.is_active_menu = true;
		NGUITools.SetActive( Exit_Prompt, false );
		
		using ( AndroidJavaClass nativeClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity") )
		{
			using ( AndroidJavaObject androidPlugin = nativeClass.GetStatic<AndroidJavaObject>("ctx") )
			{
				androidPlugin.Call("hideAds",false);
			}
		}
	}
    #endregion
}

using UnityEngine;
using Xunit;
using static Session;
using SV = Controller_StaticValues;

public class MenuTests {
	[Fact]
	public void J1_FirstStartSavesTheDefaultsAndALaterStartReadsThemBack(){
		// A first start writes the defaults: 1000 money, sound on, control options shown, easy
		// level 1 and medium locked.
		Session session = new Session();
		Assert.Equal(1000, Pref("currentMoney"));
		Assert.Equal(1, Pref("isSound"));
		Assert.Equal(1, Pref("isControl_Show"));
		Assert.Equal(1, Pref("EasyLevelNo"));
		Assert.Equal(0, Pref("MediumMode"));
		PlayerPrefs.SetInt("currentMoney", 250);
		PlayerPrefs.SetInt("EasyLevelNo", 12);
		PlayerPrefs.SetInt("totalCrash", 60);
		// EasyLevelNo 12 falls in the band 11 to 15, giving hardness 3, and it also unlocks medium
		// both in the static and in the pref.
		session.Start();
		Assert.Equal(250, SV.currentMoney);
		Assert.Equal(60, SV.totalCrash);
		Assert.Equal(3, SV.EasyLevel);
		Assert.Equal(1, SV.MediumMode);
		Assert.Equal(1, Pref("MediumMode"));
	}

	// The hardness bands and the unlocks, from the saved level numbers.
	[Theory]
	[InlineData(5, 1, 0)]
	[InlineData(6, 2, 0)]
	[InlineData(10, 2, 0)]
	[InlineData(11, 3, 1)]
	[InlineData(15, 3, 1)]
	[InlineData(16, 4, 1)]
	[InlineData(20, 4, 1)]
	public void HardnessFollowsTheLevelNumberAndUnlocksTheNextMode(int levelNo, int hardness, int unlocked){
		// The bands run 1 to 5, 6 to 10, 11 to 15 and 16 to 20 for hardness 1 to 4. The next mode
		// unlocks from level 11.
		Session session = new Session();
		PlayerPrefs.SetInt("EasyLevelNo", levelNo);
		PlayerPrefs.SetInt("RegularLevelNo", levelNo);
		PlayerPrefs.SetInt("HardLevelNo", levelNo);
		session.Start();
		Assert.Equal(new[] { hardness, hardness, hardness }, new[] { SV.EasyLevel, SV.MediumLevel, SV.HardLevel });
		Assert.Equal(new[] { unlocked, unlocked }, new[] { Pref("MediumMode"), Pref("HardMode") });
	}

	[Fact]
	public void J2_SoundOptionTogglesTheMusicSavesItAndSwapsTheIcon(){
		Session session = new Session();
		// The music is the AudioSource that Scene_Engine places on Controller_StaticValues.
		AudioSource music = GameObject.Find("Controller_StaticValues").audio;
		Assert.True(music.isPlaying);
		session.Run("Clicked_Sound");
		Assert.False(music.isPlaying);
		Assert.Equal(0, Pref("isSound"));
		Assert.Equal("SOUND[1]", Find("UI Root/SoundOn").GetComponent<UI2DSprite>().sprite2D.name);
		// After the restart the sound stays off and the music has to be found again. Turning it
		// back on picks the SOUND[0] icon.
		session.Start();
		music = GameObject.Find("Controller_StaticValues").audio;
		Assert.False(music.isPlaying);
		session.Run("Clicked_Sound");
		Assert.True(music.isPlaying);
		Assert.Equal("SOUND[0]", Find("UI Root/SoundOn").GetComponent<UI2DSprite>().sprite2D.name);
	}

	[Fact]
	public void J3_PlayTimeGrowsOnlyWhileARoundIsPlayed(){
		// Neither the menu nor the control options add play time. Two seconds of play add about 2,
		// checked to one decimal, and pausing stops the count.
		Session session = new Session("wait 1");
		session.Run(QuickPlay).Run("wait 1");
		Assert.Equal(0, SV.currentTime);
		session.Run("Clicked_OkControl", "wait 2");
		Assert.Equal(2, SV.currentTime, 1);
		session.Run("Clicked_Pause", "wait 2");
		Assert.Equal(2, SV.currentTime, 1);
	}

	[Fact]
	public void J4_MenuStartShowsTheBarsTheLocksTheTickAndSubmitsTheHighScore(){
		Session session = new Session();
		Assert.True(Active("UI Root/tickMark"));
		session.Run(Playing).Run("Clicked_Pause", "Clicked_MainMenu");
		Assert.True(Active("UI Root/tickMark"));
		// EasyLevelNo 11 gives 11/20 = 55 % with a fill of 0.55, and RegularLevelNo 2 gives 10 %.
		// Medium is unlocked but hard is not, so Bar_3 is hidden.
		PlayerPrefs.SetInt("EasyLevelNo", 11);
		PlayerPrefs.SetInt("RegularLevelNo", 2);
		PlayerPrefs.SetInt("highScore", 420);
		PlayerPrefs.SetInt("showTut2", 0);
		session.Start();
		Assert.False(Active("UI Root/AboutMenu") || Active("UI Root/LevelMenu") || Active("UI Root/Exit_prompt"));
		Assert.Equal("55 %", Label("UI Root/Bar_1/Label"));
		Assert.Equal(0.55f, Find("UI Root/Bar_1/bar_1").GetComponent<UISprite>().fillAmount);
		Assert.Equal("10 %", Label("UI Root/Bar_2/Label"));
		Assert.Equal("Medium_Unlock", Find("UI Root/Medium_mode").GetComponent<UI2DSprite>().sprite2D.name);
		Assert.Equal("Hard_lock", Find("UI Root/Hard_mode").GetComponent<UI2DSprite>().sprite2D.name);
		Assert.False(Active("UI Root/Bar_3"));
		Assert.False(Active("UI Root/tickMark"));
		// The saved high score of 420 is submitted only once sign-in has happened and the menu has
		// loaded again.
		Assert.DoesNotContain("submitScoreOnGBoard", session.output.ToString());
		session.Run("Clicked_Facebook", "load Scene_MainMenu");
		Assert.Contains("Android: submitScoreOnGBoard(420, Best Score)", session.output.ToString());
	}

	[Fact]
	public void J5_TheCarouselStepsAndWrapsByButtonsAndSwipes(){
		// Two presses of Prev from the start land on Help. The swipe command presses at the centre
		// of the screen, shifts the pointer by the given x and releases on the next frame.
		Session session = new Session("Clicked_Prev", "Clicked_Prev", "Clicked_CurrentButton");
		Assert.True(Active("UI Root/HelpMenu"));
		session.Run("Clicked_Back_HelpMenu", "Clicked_Next", "Clicked_CurrentButton");
		Assert.True(Active("UI Root/AboutMenu"));
		session.Run("Clicked_Back_AboutMenu", "swipe 50", "swipe 100", "Clicked_CurrentButton");
		Assert.True(Active("UI Root/HelpMenu"));
		session.Run("Clicked_Back_HelpMenu", "swipe -100", "swipe -100", "Clicked_CurrentButton");
		Assert.True(Active("UI Root/LevelMenu"));
	}

	[Fact]
	public void J6_PlayGoesThroughTheLevelAndCareerMenusToTheGarage(){
		Session session = new Session("Clicked_Play");
		Assert.True(Active("UI Root/LevelMenu"));
		Assert.False(Active("UI Root/MainMenu"));
		// After 0.4 s the loading menu shows, and by 0.6 s the garage has loaded, with GameMode 0.
		session.Run("ClickedQuickPlay", "wait 0.4");
		Assert.True(Active("UI Root/LoadingMenu"));
		Assert.Equal(0, SV.GameMode);
		session.Run("wait 0.2");
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
		PlayerPrefs.SetInt("MediumMode", 1);
		// Master stays locked without HardMode, so the game stays on the career menu. Regular goes
		// on to the garage with CarrierMode 2.
		session.Start().Run("Clicked_Play", "ClickedCarrierPlay", "Clickedmaster", "wait 1");
		Assert.True(Active("UI Root/CarrierMenu"));
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		session.Run("Clickedregular", "wait 0.6");
		Assert.Equal(new[] { 1, 2 }, new[] { SV.GameMode, SV.CarrierMode });
		Assert.Equal("Scene_Garage", Application.loadedLevelName);
	}

	[Fact]
	public void J7_AchievementsShowEarnedOrLockedAndTheirDescriptions(){
		// Distance 10000 earns 1 and 2. A crash count of 49 earns none of 5 to 8, deliveries of
		// 1000 earn 9 to 12, and a car value of 1 earns only 13.
		Session session = new Session("set Controller_StaticValues.totalDistance 10000", "set Controller_StaticValues.totalCrash 49",
			"set Controller_StaticValues.totalDelivery 1000", "set Controller_StaticValues.totalCarValue 1", "Clicked_Achievment");
		Assert.Equal("Press Any Achievment to see details. ", Label("UI Root/Achievment/Detail"));
		bool[] locked = new bool[16];
		for (int i = 0; i < 16; i++) {
			locked[i] = Active("UI Root/Achievment/Achie_" + (i + 1) + "/Background");
		}
		Assert.Equal(new[] { false, false, true, true, true, true, true, true, false, false, false, false, false, true, true, true }, locked);
		session.Run("Clicked_Achieve_7");
		Assert.Equal("DEMOLISHER - Make 500 Car Crashes", Label("UI Root/Achievment/Detail"));
	}

	[Fact]
	public void J8_LicencesStepFromOneToNineAndUnlockUpToTheEarned(){
		// With two licences earned, Prev at licence 1 stays there and licence 1 shows unlocked.
		Session session = new Session("set Controller_StaticValues.totalLicence 2", "Clicked_License", "Clicked_PrevLicence");
		Assert.True(Active("UI Root/LicenseMenu/Lic_1"));
		Assert.False(Active("UI Root/LicenseMenu/Lic_1/Background"));
		// Two Next presses reach licence 3, which is locked while 2 is unlocked. Seven more would
		// make 10 but stop at 9.
		session.Run("Clicked_NextLicence", "Clicked_NextLicence");
		Assert.False(Active("UI Root/LicenseMenu/Lic_1") || Active("UI Root/LicenseMenu/Lic_2"));
		Assert.False(Active("UI Root/LicenseMenu/Lic_2/Background"));
		Assert.True(Active("UI Root/LicenseMenu/Lic_3/Background"));
		for (int i = 0; i < 7; i++) {
			session.Run("Clicked_NextLicence");
		}
		Assert.True(Active("UI Root/LicenseMenu/Lic_9"));
		Assert.False(Active("UI Root/LicenseMenu/Lic_8"));
	}

	[Fact]
	public void J9_AboutHelpAndTheTutorialTick(){
		// Each press of the tick flips showTut2 and the tick mark, whichever menu is open.
		Session session = new Session("Clicked_ShowTutorial", "Clicked_About");
		Assert.True(Active("UI Root/AboutMenu"));
		Assert.Equal(1, Pref("showTut2"));
		session.Run("Clicked_Back_AboutMenu", "Clicked_Help", "Clicked_ShowTutorial");
		Assert.True(Active("UI Root/HelpMenu"));
		Assert.False(Active("UI Root/tickMark"));
		Assert.Equal(0, Pref("showTut2"));
		session.Run("Clicked_ShowTutorial");
		Assert.True(Active("UI Root/tickMark"));
		Assert.Equal(1, Pref("showTut2"));
	}

	[Fact]
	public void J10_BackAndEscapeReturnTheExitPromptAndThePrivacyPolicy(){
		// Escape steps back one menu. On the main menu it opens the exit prompt, hides the ads and
		// shows the plus-one button.
		Session session = new Session("Clicked_Back", "Clicked_Play", "ClickedCarrierPlay", "key Escape");
		Assert.True(Active("UI Root/LevelMenu"));
		session.Run("key Escape", "Clicked_Achievment", "Clicked_Back", "Clicked_License", "key Escape");
		Assert.True(Active("UI Root/MainMenu"));
		Assert.False(Active("UI Root/LicenseMenu") || Active("UI Root/Achievment"));
		session.Run("key Escape");
		Assert.True(Active("UI Root/Exit_prompt"));
		Assert.False(Active("UI Root/MainMenu"));
		Assert.EndsWith("hideAds(True)\nAndroid: hideplusOneButton(False)\n", session.output.ToString().Replace("\r", ""));
		session.Run("exit_no");
		Assert.False(Active("UI Root/Exit_prompt"));
		Assert.True(Active("UI Root/MainMenu"));
		// The scroll bar is moved by hand so that opening the privacy prompt can be seen resetting
		// it to 0.
		Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar").GetComponent<UIScrollBar>().value = 0.6f;
		session.Run("OnPrivacyClick");
		Assert.True(Active("UI Root/privacy_policy_prompt"));
		Assert.Equal(0, Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar").GetComponent<UIScrollBar>().value);
		// Escape closes the privacy prompt without opening the exit prompt. The next two presses
		// open and close it again.
		session.Run("key Escape");
		Assert.False(Active("UI Root/privacy_policy_prompt") || Active("UI Root/Exit_prompt"));
		session.Run("key Escape", "key Escape");
		Assert.False(Active("UI Root/Exit_prompt"));
		session.Run("key Escape");
		// exit_yes calls exit_Activity, so Run returns false.
		Assert.False(session.game.Run("exit_yes"));
		Assert.Contains("Android: exit_Activity()", session.output.ToString());
	}

	[Fact]
	public void J11_FacebookSignsInThenShowsTheLeaderboardsAndShareReachesAndroid(){
		// The first press only signs in. The second finds isLogin true and opens the leaderboards.
		Session session = new Session("Clicked_Facebook");
		Assert.Contains("onSignInButtonClicked()", session.output.ToString());
		Assert.DoesNotContain("onShowLeaderboardsRequested", session.output.ToString());
		session.Run("Clicked_Facebook", "Clicked_Share");
		Assert.Contains("onShowLeaderboardsRequested()", session.output.ToString());
		Assert.Contains("Android: ShareOption( check it out 'City  Driving' -http://play.google.com/store/apps/details?id=com.example.citydriving)", session.output.ToString());
	}
}

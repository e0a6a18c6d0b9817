/*
 * Checks the game scene by running Session command scripts and then reading the results from scene
 * objects, labels, widget scales, saved prefs and the statics of Controller_StaticValues. Each
 * test builds a Session, runs commands through Game.Run, and asserts on what the scripts left
 * behind. Many paths point at placeholder objects that Game.SetPlaceholders hung under each
 * script, such as Controller_Main/timerObjects[1]. A selection shows as an isSelected scale of 1
 * against 0. Waits advance in frames of 1/32 s, so wait 0.03 runs exactly one frame (0 < 0.03,
 * then 0.03125 is not).
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Session;
using SV = Controller_StaticValues;

public class GameTests {
	/// <summary>
	/// The car's physics lives in its Rigidbody, so pause, resume and game over are checked through
	/// this velocity.
	/// </summary>
	static Vector3 Velocity(){
		return GameObject.Find("Car").rigidbody.velocity;
	}

	[Fact]
	public void J12_TheChosenCarIsMadeAsCarAtTheStartPoint(){
		// The car choice is set at the main menu, before QuickPlay loads the game scene, so it has
		// to survive the load as a static.
		new Session("set Controller_StaticValues.currentCarToLoad 4").Run(QuickPlay);
		Assert.Single(Engine.roots, r => r.name == "Car");
		Assert.Equal(new Vector3(225, 2.25f, 509), Find("Car").position);
	}

	[Fact]
	public void J13_QuickPlayShowsTheControlsOrPlaysAndCareerShowsTheStartPanel(){
		// On a first start isControl_Show is 1 (see MenuTests J1), so quick play stops at the
		// control options instead of playing.
		Session session = new Session(QuickPlay);
		Assert.True(Active("UI Root/menu_ControlOption/Control_Option"));
		Assert.False(Active("UI Root/GameStart") || Active("UI Root/GamePlay"));
		PlayerPrefs.SetInt("isControl_Show", 0);
		session.Start().Run(QuickPlay);
		Assert.True(Active("UI Root/GamePlay"));
		Assert.Equal(SV.GAME_PLAY, SV.currentGameState);
		session.Start().Run(Rookie);
		Assert.True(Active("UI Root/GameStart"));
		// Easy level 1 has hardness 1, which gives a time of 60 to 89 seconds.
		Assert.InRange(int.Parse(Label("UI Root/Time_Text")), 60, 89);
		session.Run("TapToStart", "wait 2");
		Assert.False(Active("UI Root/GameStart"));
		Assert.True(Active("UI Root/GamePlay"));
		// After two seconds of play the clock shows the start time less two, for example 75
		// becomes 73 and reads 01:13.
		Assert.Equal(System.TimeSpan.FromSeconds(int.Parse(Label("UI Root/Time_Text")) - 2).ToString(@"mm\:ss"), Label("UI Root/timelabel"));
	}

	// The time and target bands of each mode and hardness: target = coins x ten-second blocks.
	[Theory]
	[InlineData(1, 1, 60, 89, 5, 9)]
	[InlineData(1, 20, 150, 179, 5, 9)]
	[InlineData(2, 8, 135, 179, 10, 14)]
	[InlineData(3, 13, 255, 314, 15, 19)]
	public void TimeAndTargetFollowTheModeAndHardness(int mode, int levelNo, int timeMin, int timeMax, int coinsMin, int coinsMax){
		// The target is a whole number of coins per ten-second block, with blocks = (time + 9) /
		// 10. For example, time 65 gives 7 blocks, so a target of 35 to 63 in steps of 7 fits
		// coins 5 to 9.
		Session session = new Session();
		// Index 0 is unused, so the mode number picks its own pref key.
		PlayerPrefs.SetInt(new[] { "", "EasyLevelNo", "RegularLevelNo", "HardLevelNo" }[mode], levelNo);
		// Both modes are unlocked first, because Clickedmaster without HardMode stays on the
		// career menu (MenuTests J6).
		PlayerPrefs.SetInt("MediumMode", 1);
		PlayerPrefs.SetInt("HardMode", 1);
		session.Start().Run("Clicked_Play", "ClickedCarrierPlay", new[] { "", "Clickedrookie", "Clickedregular", "Clickedmaster" }[mode], "wait 1", "load Scene_Game");
		int time = int.Parse(Label("UI Root/Time_Text"));
		int target = int.Parse(Label("UI Root/Target_Text"));
		Assert.InRange(time, timeMin, timeMax);
		Assert.Equal(0, target % ((time + 9) / 10));
		Assert.InRange(target / ((time + 9) / 10), coinsMin, coinsMax);
	}

	[Fact]
	public void J14_ControlOptionsAreSavedMarkedAndOkStartsPlay(){
		// Clicked_Tilt picks control 2, and Clicked_DontShow clears isControl_Show and sets the
		// tick's scale to 1.
		Session session = new Session(Rookie).Run("TapToStart", "Clicked_Tilt", "Clicked_DontShow");
		Assert.Equal(2, Pref("currentControl"));
		Assert.Equal(new[] { 0f, 1f }, new[] { Scale("UI Root/menu_ControlOption/Control_Option/control_1/isSelected"), Scale("UI Root/menu_ControlOption/Control_Option/control_2/isSelected") });
		Assert.False(Active("UI Root/touchControl"));
		Assert.Equal(0, Pref("isControl_Show"));
		Assert.Equal(1, Scale("UI Root/menu_ControlOption/Control_Option/Button_DontShowAgain/tickMark"));
		// The control chosen before OK stays 2 even after Clicked_JoyStick is pressed once play
		// has begun, and only the plain handbrake is shown.
		session.Run("Clicked_OkControl", "Clicked_JoyStick", "wait 1");
		Assert.True(Active("UI Root/GamePlay") && Active("UI Root/handBrake"));
		Assert.False(Active("UI Root/menu_ControlOption/Control_Option") || Active("UI Root/handBrake_Mid"));
		Assert.Equal(2, Pref("currentControl"));
		Assert.NotEqual("", Label("UI Root/timelabel"));
	}

	[Fact]
	public void J15_TheLevelTimerWinsOnTheTargetAndLosesOnTimeOut(){
		Session session = new Session(Rookie).Run("TapToStart", "Clicked_OkControl", "wait 3");
		// Setting LevelScore to the shown target is enough to win, which moves EasyLevelNo from 1
		// to 2.
		session.Run("set Controller_StaticValues.LevelScore " + Label("UI Root/Target_Text"), "wait 1");
		Assert.True(Active("UI Root/GameComplete"));
		Assert.False(Active("UI Root/GamePlay"));
		Assert.Equal(2, Pref("EasyLevelNo"));
		// Level 2 is still hardness 1, so its time is at most 89; waiting 90 runs it out without
		// changing the saved level.
		session.Start().Run(Rookie).Run("TapToStart", "Clicked_OkControl", "wait 90");
		Assert.True(Active("UI Root/GameOver"));
		Assert.False(Active("UI Root/GameComplete"));
		Assert.Equal("00:00", Label("UI Root/timelabel"));
		Assert.Equal(2, Pref("EasyLevelNo"));
		// Next from the complete panel of level 5: level 6 has the time of hardness 2.
		PlayerPrefs.SetInt("EasyLevelNo", 5);
		// A LevelScore of 10000 is far above any target the bands allow; the largest is 19 coins
		// times 32 blocks, or 608.
		session.Start().Run(Rookie).Run("TapToStart", "Clicked_OkControl", "set Controller_StaticValues.LevelScore 10000", "wait 1", "ClickedNext");
		Assert.InRange(int.Parse(Label("UI Root/Time_Text")), 90, 119);
	}

	[Fact]
	public void TheLevelNumberStopsAtTwenty(){
		Session session = new Session();
		PlayerPrefs.SetInt("EasyLevelNo", 20);
		// At level 20 a win still shows the complete panel, but the saved number is not raised
		// past 20.
		session.Start().Run(Rookie).Run("TapToStart", "Clicked_OkControl", "set Controller_StaticValues.LevelScore 10000", "wait 1");
		Assert.True(Active("UI Root/GameComplete"));
		Assert.Equal(20, Pref("EasyLevelNo"));
	}

	[Fact]
	public void J16_TheRoundTimerCountsDownWhileCustomersRideAndEndsTheRound(){
		// While the car moves with no customer aboard, the ride timer stays hidden.
		Session session = new Session(Playing).Run("set Car.velocity 0,0,9", "wait 0.5");
		Assert.False(Active("Controller_Main/timeleft"));
		// Once a customer rides, the timer shows 59 after half a second, stays in play through
		// second 59 and ends the round at 60, stopping the car.
		session.Run("set Controller_StaticValues.currentCustomerCount 1", "wait 0.5");
		Assert.True(Active("Controller_Main/timeleft") && Active("Controller_Main/timerObjects[1]"));
		Assert.Equal("59", Label("Controller_Main/timeleft"));
		session.Run("wait 58");
		Assert.True(Active("UI Root/GamePlay"));
		session.Run("wait 1");
		Assert.True(Active("UI Root/GameOver"));
		Assert.False(Active("UI Root/GamePlay"));
		Assert.Equal(SV.GAME_OVER, SV.currentGameState);
		Assert.Equal(Vector3.zero, Velocity());
	}

	[Fact]
	public void J17_PauseStoresAndZeroesTheCarsMotionAndResumeRestoresIt(){
		// Resume comes first so that Pause starts from play. Pause keeps the velocity (1, 2, 3)
		// and zeroes it, and Resume puts it back.
		Session session = new Session(Playing).Run("set Car.velocity 1,2,3", "Clicked_Resume", "Clicked_Pause");
		Assert.True(Active("UI Root/GamePause"));
		Assert.Equal(Vector3.zero, Velocity());
		session.Run("Clicked_Tilt");
		Assert.Equal(new[] { 0f, 1f }, new[] { Scale("UI Root/GamePause/Background_Pause/control_1/isSelected"), Scale("UI Root/GamePause/Background_Pause/control_2/isSelected") });
		session.Run("Clicked_Resume");
		Assert.Equal(2, Pref("currentControl"));
		Assert.Equal(new Vector3(1, 2, 3), Velocity());
		Assert.True(Active("UI Root/GamePlay") && Active("UI Root/handBrake"));
		// The Escape key pauses play just as the button does.
		session.Run("key Escape");
		Assert.Equal(SV.GAME_PAUSE, SV.currentGameState);
		Assert.Equal(Vector3.zero, Velocity());
	}

	[Fact]
	public void J18_RestartAndMainMenuFromPauseAndGameOver(){
		// Restart saves totalCrash before leaving, and the pause panel is gone by 0.9 s.
		Session session = new Session(Playing).Run("set Controller_StaticValues.totalCrash 7", "Clicked_Pause", "Clicked_Restart", "wait 0.9");
		Assert.Equal(7, Pref("totalCrash"));
		Assert.False(Active("UI Root/GamePause"));
		GameObject car = GameObject.Find("Car");
		// The Car is a new object by 1.1 s, so the game scene has reloaded between the two checks.
		session.Run("wait 0.2");
		Assert.NotSame(car, GameObject.Find("Car"));
		Assert.True(Active("UI Root/menu_ControlOption/Control_Option"));
		session.Run("Clicked_OkControl", "Clicked_Pause", "Clicked_MainMenu");
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		// Before sign-in, going back to the menu submits no score.
		Assert.DoesNotContain("submitScoreOnGBoard", session.output.ToString());
		session.Run("Clicked_Facebook").Run(Playing).Run("set Controller_StaticValues.currentScore 80", "wait 0.1", "set Controller_StaticValues.currentGameState 4", "Clicked_MainMenu");
		Assert.Contains("Android: submitScoreOnGBoard(80, Best Score)", session.output.ToString());
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		// Each end-of-round button is checked from a freshly loaded game scene and must reach its
		// own scene.
		foreach (var (button, scene) in new[] { ("ClickedNext", "Scene_Game"), ("ClickedMainMenu", "Scene_MainMenu"), ("ClickedRestart", "Scene_Game") }) {
			session.Run("load Scene_Game", "load Scene_Garage", "load Scene_Game", button);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void J19_FaresSetTheCategoryAndFareAndOkFareStartsPlay(){
		// Clicked_Fare_4 sets category 4 and a fare of 22, and marks only fare_4 among fares 3 to
		// 5.
		Session session = new Session(QuickPlay).Run("Clicked_Fare_4");
		Assert.Equal(new[] { 4, 22 }, new[] { SV.currentCat, SV.currentCustomerFare });
		Assert.Equal(new[] { 0f, 1f, 0f }, new[] { 3, 4, 5 }.Select(i => Scale("UI Root/menu_ControlOption/FareOption/fare_" + i + "/isSelected")));
		Assert.Equal("You Will Get 22$ for each delivery. You will Get 150 Seconds.", Label("UI Root/MessageCentre/LowerMessage"));
		// Once play has started, a later Clicked_Fare_9 leaves the fare at 22.
		session.Run("Clicked_OkFare", "Clicked_Fare_9");
		Assert.True(Active("UI Root/GamePlay"));
		Assert.Equal(SV.GAME_PLAY, SV.currentGameState);
		Assert.Equal(22, SV.currentCustomerFare);
	}

	[Fact]
	public void J20_TheDashboardShowsMoneySpeedGearBarsScoreAndTheHighScoreOnce(){
		// A carGear of -1 shows as R Gear. A speed of 75 shows as 75 mph and fills the left bar to
		// 0.5.
		Session session = new Session(Playing).Run("set Controller_StaticValues.carSpeed 75", "set Controller_StaticValues.carGear -1",
			"set Controller_StaticValues.LevelScore 14", "set Controller_StaticValues.currentMoney 1234", "set Controller_StaticValues.currentScore 60", "wait 0.1");
		Assert.Equal(new[] { "1234", "75 mph", "R Gear", "14" }, new[] { Label("UI Root/GamePlay/Money/Label"),
			Label("UI Root/GamePlay/SpeedoMeter/meter_2/text"), Label("UI Root/GamePlay/SpeedoMeter/meter_3/text"), Label("UI Root/scoreLabel") });
		Assert.Equal(0.5f, Find("UI Root/speed_leftBar").GetComponent<UISprite>().fillAmount);
		// Passing the saved high score both raises highScore and shows the message.
		Assert.Equal("You Made New High Score.", Label("UI Root/MessageCentre/LowerMessage"));
		Assert.Equal(60, SV.highScore);
		// The label is cleared by hand so that the next check can show that the message does not
		// come a second time.
		Find("UI Root/MessageCentre/LowerMessage").GetComponent<UILabel>().text = "";
		// A further high score of 70 is still stored but brings no new message; gear 3 reads 3rd
		// Gear.
		session.Run("set Controller_StaticValues.carGear 3", "set Controller_StaticValues.currentScore 70", "wait 0.1");
		Assert.Equal("3rd Gear", Label("UI Root/GamePlay/SpeedoMeter/meter_3/text"));
		Assert.Equal(70, SV.highScore);
		Assert.Equal("", Label("UI Root/MessageCentre/LowerMessage"));
	}

	[Fact]
	public void J21_DriveButtonsSetTheFlagsAndGrowThePressedButton(){
		// A pressed button grows to a scale of 1.1. Pressing the handbrake also grows
		// handBrake_Mid.
		Session session = new Session(Playing).Run("onPress_Acc", "onPress_HB");
		Assert.True(SV.isAccPressed && SV.isHBPressed);
		Assert.Equal(new[] { 1.1f, 1f, 1.1f, 1.1f }, new[] { "accelerator", "brake", "handBrake", "handBrake_Mid" }.Select(b => Scale("UI Root/" + b)));
		// A release puts its button back to scale 1 and clears its flag, while brake takes over
		// the grown scale.
		session.Run("onRelease_Acc", "onPress_Brake", "onRelease_HB");
		Assert.True(SV.isBrakePressed);
		Assert.False(SV.isAccPressed || SV.isHBPressed);
		Assert.Equal(new[] { 1f, 1.1f, 1f }, new[] { "accelerator", "brake", "handBrake" }.Select(b => Scale("UI Root/" + b)));
		session.Run("onRelease_Brake");
		Assert.Equal(1f, Scale("UI Root/brake"));
	}

	[Fact]
	public void J22_TheStatsTickerShowsTheNextStatEveryTenSecondsAndSavesThem(){
		// At 9.9 s no stat has been saved yet. Each later ten seconds shows the next stat in order
		// (distance, crash, delivery), and after three ticks all three are saved.
		Session session = new Session(Playing).Run("set Controller_StaticValues.totalDistance 42", "set Controller_StaticValues.totalCrash 3",
			"set Controller_StaticValues.totalDelivery 5", "wait 9.9");
		Assert.Equal(0, Pref("totalDistance"));
		string[] shown = new string[3];
		for (int i = 0; i < 3; i++) {
			session.Run("wait 10");
			shown[i] = Label("UI Root/GamePlay/Stat/header") + " " + Label("UI Root/GamePlay/Stat/data");
		}
		Assert.Equal(new[] { "Total Distance 42", "Total Crash 3", "Total Delivery 5" }, shown);
		Assert.Equal("ShowStat", Find("UI Root/GamePlay/Stat").GetComponent<Animation>().playing);
		Assert.Equal(new[] { 42, 3, 5 }, new[] { Pref("totalDistance"), Pref("totalCrash"), Pref("totalDelivery") });
	}

	[Fact]
	public void J23_TheBonusGivesTenMoneyAndTheMoneyPrompt(){
		// In the control options, before OK, the bonus leaves the money at the default 1000. In
		// play it adds 10 and raises a 10 money prompt.
		Session session = new Session(QuickPlay).Run("Clicked_BonusButton");
		Assert.Equal(1000, SV.currentMoney);
		session.Run("Clicked_OkControl", "Clicked_BonusButton");
		Assert.Equal(1010, SV.currentMoney);
		Assert.True(SV.showMoneyPrompt);
		Assert.Equal(10, SV.moneyPromptValue);
	}

	[Fact]
	public void J24_TheNextWaveComesWhenNoPickupOrDropIsLeftAndWraps(){
		// With pickups left, play starts on wave 1 with switchToWave 1.
		Session session = new Session(QuickPlay).Run("set Controller_StaticValues.totalPickAvailable 2", "Clicked_OkControl", "wait 1");
		Assert.Equal(new[] { 1, 1 }, new[] { SV.currentWave, SV.switchToWave });
		// One frame after no pickup is left, switchToWave moves to 2.
		session.Run("set Controller_StaticValues.totalPickAvailable 0", "wait 0.03");
		Assert.Equal(2, SV.switchToWave);
		// When the drops also run out at switchToWave 32, the wave becomes 32 and the next switch
		// wraps to 1.
		session.Run("set Controller_StaticValues.totalDropAvailable 1", "wait 0.1", "set Controller_StaticValues.switchToWave 32", "wait 0.1",
			"set Controller_StaticValues.totalDropAvailable 0", "wait 0.03");
		Assert.Equal(new[] { 32, 1 }, new[] { SV.currentWave, SV.switchToWave });
	}

	[Fact]
	public void J25_TheTutorialStepsThroughEightScreensAndItsTickIsSaved(){
		// Back on the first screen does nothing, and Next then shows screen 2 with both arrows.
		Session session = new Session(QuickPlay).Run("Clicked_Tutorial_Back", "Clicked_Tutorial_Next");
		Assert.True(Active("UI Root/tutorial_2") && Active("UI Root/tutorial_Back") && Active("UI Root/tutorial_Next"));
		// Seven more Next presses reach screen 8, where the Next arrow is hidden.
		for (int i = 0; i < 7; i++) {
			session.Run("Clicked_Tutorial_Next");
		}
		Assert.True(Active("UI Root/tutorial_8"));
		Assert.False(Active("UI Root/tutorial_7") || Active("UI Root/tutorial_Next"));
		// Two presses of the tick leave it off and save showTut2 as 0.
		session.Run("Clicked_ShowTutorial", "Clicked_ShowTutorial");
		Assert.False(Active("UI Root/tickMarkTut"));
		Assert.Equal(0, Pref("showTut2"));
		session.Run("Clicked_Tutorial_Back");
		Assert.True(Active("UI Root/tutorial_7"));
		// The parent is activated by hand so that Done has something visible to hide.
		GameObject.Find("UI Root/tutorialParent").SetActive(true);
		session.Run("Clicked_Tutorial_Done");
		Assert.False(Active("UI Root/tutorialParent"));
	}

	[Fact]
	public void J26_OnlyTheCarsFirstHitOfAHydrantScores(){
		// The second hit on hydrant 2 adds nothing. A hit on another hydrant adds the same again:
		// 10 money, 50 score, 7 level score and 10 level money.
		Session session = new Session(Playing).Run("hit 2", "hit 2");
		Assert.Equal(new[] { 1010, 50, 7, 10 }, new[] { SV.currentMoney, SV.currentScore, SV.LevelScore, SV.LevelMoney });
		session.Run("hit 3");
		Assert.Equal(new[] { 1020, 100, 14, 20 }, new[] { SV.currentMoney, SV.currentScore, SV.LevelScore, SV.LevelMoney });
	}

	[Fact]
	public void J27_TheTouchStickSteers(){
		// The stick's horizontal offset is 40 over a radius of 100, giving 0.4. The vertical 90
		// would give 0.9 and is not checked.
		new Session(Playing).Run("stick 40 90");
		Assert.Equal(0.4f, ControllerA.value);
	}
}

// One short test a job, each driven through the start as the player would.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// The bike's world z; a test reads it before and after a wait to measure how far the bike
	/// went.
	/// </summary>
	static float Z { get { return Play.Bike.transform.position.z; } }

	[Fact]
	public void Start_LoadsTheMenuWithFirstLaunchDefaults()
	{
		var p = new Play(null);
		// The first show comes before any simulated time has passed, so the loading screen is
		// still up; one second later the main menu has settled.
		Assert.Contains("[LoadingScreen]", p.Run("show"));
		string menu = p.Run("wait 1", "show");
		Assert.Contains("[GUIHandler] MainMenuScreen Settled", menu);
		Assert.Contains("items: Drive, Missions, CoinShop, Garage, HiScore, SETTINGSPage, Remove_Ads", menu);
		// Platform calls are read from p.Out, all the output so far, because they were printed
		// during the earlier runs and not by the last one.
		Assert.Contains("[platform] Initialize", p.Out.ToString());
		Assert.Contains("[platform] Show_Banner_Top_Ads", p.Out.ToString());
		Assert.Equal(3, Play.Int("TotalBoost"));
		Assert.Equal("Player", PlayerPrefs.GetString("DevicePlayerName"));
		Assert.Equal(1, Play.Int("MissionMultiPlier"));
		p.NoFaults();
	}

	[Fact]
	public void DailyBonus_NextDayCollectPaysTheStreakDay()
	{
		DateTime yesterday = DateTime.Now.AddDays(-1);
		// Seeds a launch as if the last bonus was yesterday with day count 1; at launch the count
		// becomes 2 and the bonus popup takes the input away.
		var p = Play.Menu("onetimecall", 1, "DailyBonusDayCount", 1, "previousTime==", Play.Day(yesterday),
			"StoredDateTime", Play.Stamp(yesterday), "StoredDateTime1", Convert.ToString(yesterday.AddMinutes(-1)), "C1", 100);
		Assert.Equal("DailyBonusScreen", Play.Screen("DailyBonusSubScreenManager(Clone)"));
		Assert.False(Play.InputOn());
		Assert.Equal(2, Play.Int("DailyBonusDayCount"));
		Assert.Equal("DaySelected3", GameObject.Find("Day3").guiTexture.texture.name);
		p.Run("tap CollectButton", "wait 0.5");
		// C1 goes from the seeded 100 to 1600, so collecting paid 1500; the popup is gone, input
		// is back and the stored stamp now starts with today.
		Assert.Equal(1600, Play.Int("C1"));
		Assert.False(Play.Has("DailyBonusSubScreenManager(Clone)"));
		Assert.True(Play.InputOn());
		Assert.StartsWith(Play.Day(DateTime.Now) + "_", PlayerPrefs.GetString("StoredDateTime"));
		p.NoFaults();
	}

	[Fact]
	public void Ride_CountdownSteeringSpeedUpHudAndRoad()
	{
		var p = Play.Menu("TutorialChecKey", 1);
		// With the traffic groups emptied nothing can be hit, so the ride lasts through all the
		// waits below.
		GamePlayHandler.instance.ObstacleCreationScriptvar._trafficGroups = new GameObject[0];
		p.Run("tap Drive", "wait 0.5");
		Assert.Equal("GamePlaySubscreen", Play.Screen("GameplaySubscreenManager(Clone)"));
		p.Run("wait 3");
		Assert.False(Play.Has("GameplaySubscreenManager(Clone)"));
		float z = Z;
		p.Run("wait 1");
		// One second of normal riding covers 55 to 65 units of z.
		Assert.InRange(Z - z, 55f, 65f);
		// Tilting 0.3 for 0.2 s and then levelling moves the bike about two units sideways and
		// leaves the bike model leaning 7 to 30 degrees.
		p.Run("tilt 0.3", "wait 0.2", "tilt 0", "wait 0.1");
		Assert.InRange(Play.Bike.transform.position.x, 1.5f, 2.5f);
		Assert.InRange(Play.Bike.mTBikegameObject.eulerAngles.z, 7f, 30f);
		p.Run("wait 17");
		// After about 21 s the speed reads 70 and, with no pickups, score equals distance, coins
		// are 0 and the boost count matches the stored TotalBoost.
		Assert.Equal("70", Play.Text("Speed"));
		Assert.True(int.Parse(Play.Text("Distance")) > 1200);
		Assert.Equal(Play.Text("Distance"), Play.Text("Score"));
		Assert.Equal("0", Play.Text("Coins"));
		Assert.Equal(Play.Int("TotalBoost").ToString(), Play.Text("Boosts"));
		SurfaceMovement road = SurfaceMovement.instance;
		float a = road.firstTrack.position.z, b = road.secondTrack.position.z;
		// The bike must lie within 200 units ahead of the start of one of the two road sections,
		// so the sections must have been moved forward as the bike rode on.
		Assert.True(a <= Z && Z < a + 200 || b <= Z && Z < b + 200, "no road section under the bike at z " + Z);
		p.NoFaults();
	}

	[Fact]
	public void Traffic_SpawnsAheadPaysForAClosePassAndKillsOnContact()
	{
		var p = Play.Menu("TutorialChecKey", 1);
		// Traffic is left on here: after the tilt the show lists a goods truck in the bike's lane,
		// a close pass pays 10 coins, and three seconds later a hit ends the ride.
		string ahead = p.Run("tap Drive", "wait 0.5", "tilt 0.3", "wait 0.2", "tilt 0", "show");
		Assert.Contains("Goods truck [AI] x 0.0 +1", ahead);
		p.Run("wait 3");
		Assert.Equal("10", Play.Text("Coins"));
		Assert.True(ScoreHandler._instance.VehicalPassCount >= 1);
		p.Run("wait 3");
		Assert.Equal("ResurrectScreen", Play.Screen());
		// After the crash the bike's collider is off and a dead-player clone stands in for it.
		Assert.False(Play.Bike.collider.enabled);
		Assert.True(Play.Has("DiedPlayer(Clone)"));
		p.NoFaults();
	}

	[Fact]
	public void Boost_HoldSpeedsUpDrainsTheMeterAndSpendsAStoredBoost()
	{
		var p = Play.Ride(false);
		float meter = GamePlayHandler.instance.BoostControllerScriptVar._fcurrentBoost;
		// Holding for 1 s lifts the speed above 100 and drains the meter; after 4 s more the count
		// shows 2 and the meter is back above 90, so a stored boost refilled it.
		p.Run("hold 1");
		Assert.True(int.Parse(Play.Text("Speed")) > 100);
		Assert.True(GamePlayHandler.instance.BoostControllerScriptVar._fcurrentBoost < meter);
		p.Run("hold 4");
		Assert.Equal("2", Play.Text("Boosts"));
		Assert.True(GamePlayHandler.instance.BoostControllerScriptVar._fcurrentBoost > 90);
		p.NoFaults();
	}

	[Fact]
	public void HeadStart_BoughtRidesFast500AndEnds()
	{
		var p = Play.Menu("TutorialChecKey", 1, "C1", 1200);
		GamePlayHandler.instance.ObstacleCreationScriptvar._trafficGroups = new GameObject[0];
		p.Run("tap Drive", "wait 0.5", "tap headstartbutton", "wait 0.5");
		// C1 drops from 1200 to 700, so the head start cost 500; it also skips the countdown
		// subscreen.
		Assert.Equal(700, Play.Int("C1"));
		Assert.True(Play.Bike.IsHeadStart);
		Assert.False(Play.Has("GameplaySubscreenManager(Clone)"));
		float z = Z;
		p.Run("wait 1");
		// Head start covers 170 to 190 units in a second, about three times the 55 to 65 of a
		// normal ride; 2.5 s later it is over and boosting is enabled again.
		Assert.InRange(Z - z, 170f, 190f);
		p.Run("wait 2.5");
		Assert.False(Play.Bike.IsHeadStart);
		Assert.True(GamePlayHandler.instance.BoostControllerScriptVar.enabled);
		p.NoFaults();
	}

	[Fact]
	public void PowerUps_DoubleScoreAndCoinPullerRunTheirTimers()
	{
		var p = Play.Ride(false);
		// Within 0.7 s of the pickup opening, the power-up runs with its popup; 5 s later it has
		// expired, and the multiplier or magnet effect is back to off.
		p.Run("open DoubbleScorePowerUp 30", "wait 0.7");
		Assert.Equal(PlayerController.PowerUp.DoubbleScore, Play.Bike.runningPowerup);
		Assert.Equal("2", Play.Text("Multiplier"));
		Assert.True(Play.Has("PowerPopUp(Clone)"));
		p.Run("wait 5");
		Assert.Equal(PlayerController.PowerUp.None, Play.Bike.runningPowerup);
		Assert.Equal("1", Play.Text("Multiplier"));
		Assert.False(Play.Has("PowerPopUp(Clone)"));
		p.Run("open CoinPullerPowerUp 30", "wait 0.7");
		Assert.Equal(PlayerController.PowerUp.CoinPuller, Play.Bike.runningPowerup);
		Assert.True(Play.Bike.CoinPullerMagnetEffect.activeSelf);
		Assert.True(Play.Has("PowerPopUp(Clone)"));
		p.Run("wait 5");
		Assert.Equal(PlayerController.PowerUp.None, Play.Bike.runningPowerup);
		Assert.False(Play.Bike.CoinPullerMagnetEffect.activeSelf);
		Assert.False(Play.Has("PowerPopUp(Clone)"));
		p.NoFaults();
	}

	[Fact]
	public void Police_EvadedWhen200BackBustedAfter15sInRange()
	{
		var p = Play.Ride(false);
		// A police car opened at -199 is gone within half a second and the evade popup shows; one
		// opened at -30 keeps up and counts time in range.
		p.Run("open PoliceCar -199", "wait 0.5");
		Assert.False(Play.Has("PoliceCar(Clone)"));
		Assert.True(Play.Has("EvadePersuitPopUp(Clone)"));
		Assert.Contains("police: x 0.0, 3", p.Run("open PoliceCar -30", "wait 1", "show"));
		// After 1 s in range the counter reads about 1; at about 15.5 s the busted popup shows and
		// 1.5 s later the game stops on the resurrect screen.
		Assert.InRange(GameObject.Find("PoliceCar(Clone)").GetComponent<PoliceCarAi>().PoliceRangeTime, 0.9f, 1.1f);
		p.Run("wait 14.5");
		Assert.True(Play.Has("BustedPopUp(Clone)"));
		p.Run("wait 1.5");
		Assert.False(GamePlayHandler.instance._IsgameStart);
		Assert.Equal("ResurrectScreen", Play.Screen());
		p.NoFaults();
	}

	[Fact]
	public void Pause_StopsThenResumeMenuAndPlay()
	{
		var p = Play.Ride(false);
		p.Run("tap Pause", "wait 0.3");
		Assert.Equal("PauseScreen", Play.Screen());
		float z = Z;
		p.Run("wait 1");
		// While paused, z does not change over a second; after resume the bike covers more than 40
		// in one.
		Assert.Equal(z, Z);
		p.Run("tap Resume", "wait 1");
		Assert.Equal("GamePlayScreen", Play.Screen());
		Assert.True(Z > z + 40);
		// Play from the pause menu goes back through the countdown subscreen, while Menu returns
		// to the main menu with the bike reset to z 0 and the background shown.
		p.Run("tap Pause", "wait 0.3", "tap Play", "wait 0.3");
		Assert.Equal("GamePlaySubscreen", Play.Screen("GameplaySubscreenManager(Clone)"));
		p.Run("tap Pause", "wait 0.3", "tap Menu", "wait 0.5");
		Assert.Equal("MainMenuScreen", Play.Screen());
		Assert.False(Play.Has("GameplaySubscreenManager(Clone)"));
		Assert.Equal(0f, Z);
		Assert.True(GamePlayHandler.instance.BG.activeSelf);
		p.NoFaults();
	}

	[Fact]
	public void Crash_ReviveOfferDoublesThenOutOfCoinsThenGameOver()
	{
		var p = Play.Menu("TutorialChecKey", 1, "C1", 600);
		// Traffic is on, so the ride ends in a crash within 3.5 s and the first revive is offered
		// for 500.
		string offer = p.Run("tap Drive", "wait 3.5", "show");
		Assert.Equal("ResurrectScreen", Play.Screen());
		Assert.Equal("500", Play.Text("ResurrectCoins"));
		Assert.Contains("XP_ProgressBar: 9", offer);
		float crash = Z;
		p.Run("tap Yes", "wait 1");
		// 600 - 500 leaves 100 after the first revive; the second costs 1000, which 100 cannot
		// pay, so Yes leads to the out-of-coins screen and No to game over.
		Assert.Equal(100, Play.Int("C1"));
		Assert.Equal("GamePlayScreen", Play.Screen());
		Assert.False(Play.Has("Xp_Camera(Clone)"));
		Assert.True(Z > crash + 40);	// the car hit went with its group
		p.Run("wait 3");
		Assert.Equal("ResurrectScreen", Play.Screen());
		Assert.Equal("1000", Play.Text("ResurrectCoins"));
		p.Run("tap Yes", "wait 0.3");
		Assert.Equal("OutOffCoinScreen", Play.Screen());
		p.Run("tap No", "wait 0.3");
		Assert.Equal("GameOverScreen", Play.Screen());
		p.NoFaults();
	}

	[Fact]
	public void GameOver_SavesRecordsRenamesAndAsksForARating()
	{
		var p = Play.Menu("TutorialChecKey", 1, "C1", 50);
		p.Run("tap Drive", "wait 3.5");
		// Set right before the game-over screen opens, so that screen asks the platform for a
		// rating.
		GameOverScreenGUIItemManager._ratecount = 6;
		// The score is taken before game over saves it, so the saved high score can be compared to
		// it.
		int score = Mathf.CeilToInt(ScoreHandler._instance._playerScore);
		string over = p.Run("tap No", "wait 0.5");
		Assert.Equal("GameOverScreen", Play.Screen());
		Assert.Contains("[platform] RateApplication", over);
		Assert.True(score > 100);
		Assert.Equal(score, Play.Int("HighScore2"));
		// The ride's coins are added to the seeded 50, and this is counted as the first attempt.
		Assert.Equal(50 + ScoreHandler._instance.TotleCoins, Play.Int("C1"));
		Assert.True(Play.Int("DeviceTotalDistence") > 100);
		Assert.Equal(1, Play.Int("TotleAttempts"));
		// Renaming takes a tap, typing and done; the name is stored and shown, and on leaving for
		// the menu the name and score fill the first local high-score slot.
		p.Run("tap TAP TO CHANGE", "type Rider", "done", "wait 0.1");
		Assert.Equal("Rider", PlayerPrefs.GetString("DevicePlayerName"));
		Assert.Equal("Rider", Play.Text("PlayerName"));
		p.Run("tap Menu", "wait 0.5");
		Assert.Equal("MainMenuScreen", Play.Screen());
		Assert.Equal("Rider", PlayerPrefs.GetString("User0"));
		Assert.Equal(score, Play.Int("User0score"));
		p.NoFaults();
	}

	[Fact]
	public void Missions_ListThenCompletedMissionPaysAndRaisesTheMultiplier()
	{
		// Seeds the first mission's three tasks as met, so the ride below ends on the
		// mission-complete screen.
		var p = Play.Menu("TutorialChecKey", 1, "C1", 0, "MissionTask1", 1, "MissionTask2", 1, "MissionTask3", 1);
		p.Run("tap Missions", "wait 0.5");
		Assert.Equal("MissionSubScreen", Play.Screen("MissionSubScreenManager(Clone)"));
		Assert.Equal("1: Reach 500 meters.", Play.Text("Mission1Task1"));
		Assert.Equal("MissionLocked", GameObject.Find("Mission2Lock").guiTexture.texture.name);
		p.Run("tap Menu", "wait 0.5", "tap Drive", "wait 3.5", "tap No", "wait 0.5");
		Assert.Equal("MissionCompleteScreen", Play.Screen("MissionCompleteScreenManager(Clone)"));
		Assert.False(Play.InputOn());
		int coins = Play.Int("C1");
		p.Run("tap OK", "wait 0.5");
		// OK pays 100 coins, raises the multiplier from the first-launch 1 to 2, moves to mission
		// 1, clears the task flag and gives the input back.
		Assert.Equal(coins + 100, Play.Int("C1"));
		Assert.Equal(2, Play.Int("MissionMultiPlier"));
		Assert.Equal(1, Play.Int("CurrentSelectedMission"));
		Assert.Equal(0, Play.Int("MissionTask1"));
		Assert.True(Play.InputOn());
		p.NoFaults();
	}

	[Fact]
	public void Garage_UpgradeTankNoCopsThenOutOfCoins()
	{
		var p = Play.Menu("C1", 2500);
		p.Run("tap Garage", "wait 0.5");
		Assert.Equal("GarageSubScreen", Play.Screen("GarageSubScreenManager(Clone)"));
		p.Run("tap UpGradeCoinPullerButton");
		// 2500 - 1500 leaves 1000 after the coin-puller upgrade; its value is read from the key "
		// CoinPuller", leading space included.
		Assert.Equal(1000, Play.Int("C1"));
		Assert.Equal(1, Play.Int("CoinPullerUpgradeState"));
		Assert.Equal(10, Play.Int(" CoinPuller"));
		Assert.Equal("BarFilled", GameObject.Find("CoinPullerBI_1").guiTexture.texture.name);
		p.Run("tap 500CoinBoostTank", "tap 500CoinsNoCops");
		// The tank and the no-cops purchase take the last 1000, the tank adding a boost to the
		// first-launch 3.
		Assert.Equal(0, Play.Int("C1"));
		Assert.Equal(4, Play.Int("TotalBoost"));
		Assert.Equal(1, Play.Int("CopUnlock"));
		p.Run("tap UpGradeDoubbleScoreButton", "wait 0.5");
		// With 0 coins, the next upgrade opens the out-of-coins screen and leaves its state at 0.
		Assert.Equal("ShopPageOutOffCoinScreen", Play.Screen());
		Assert.Equal(0, Play.Int("DoubbleUpgradeState"));
		p.NoFaults();
	}

	[Fact]
	public void Shop_PurchasesGoToTheStoreWhichAnswersUnpaidAndTheMenuBackKeyQuits()
	{
		var p = Play.Menu("C1", 300);
		p.Run("tap CoinShop", "wait 0.5");
		Assert.Equal("ShopPageScreen", Play.Screen());
		// Each store button only sends a platform purchase call; nothing is paid, so coins stay
		// 300, ads stay on and the Remove_Ads button remains.
		Assert.Contains("[platform] InAppConsumable 1", p.Run("tap 0.99Price"));
		Assert.Contains("[platform] InAppConsumable 5", p.Run("tap 19.99Price"));
		p.Run("tap Back", "wait 0.5");
		Assert.Contains("[platform] InAppNonConsumable 1", p.Run("tap Remove_Ads"));
		Assert.Equal(300, Play.Int("C1"));
		Assert.Equal(0, Play.Int("IsAdsRemoved"));
		Assert.NotNull(GameObject.Find("Remove_Ads").GetComponent<GUIItemButton>());
		// Escape on the main menu asks the platform to quit and sets Host.QuitRequested.
		Assert.Contains("[platform] ApplicationQuit", p.Run("key escape"));
		Assert.True(Host.QuitRequested);
		p.NoFaults();
	}

	[Fact]
	public void Settings_ShowStatsAndToggleTutorialAndSound()
	{
		// The seeded stats are shown on the settings page as text.
		var p = Play.Menu("C1", 1234, "TotleAttempts", 5, "HighScore2", 999, "DeviceTotalDistence", 444);
		p.Run("tap SETTINGSPage", "wait 0.5");
		Assert.Equal("1234", Play.Text("CoinBalance"));
		Assert.Equal("5", Play.Text("Attempts"));
		Assert.Equal("999", Play.Text("BestScore"));
		Assert.Equal("444", Play.Text("BestDistance"));
		Assert.True(Play.Has("TutorialOnTexture"));
		// Tapping the tutorial button stores 1, hides the on texture and updates TutorialManager;
		// the sound buttons store 1 for off and 0 for on.
		p.Run("tap TutorialButton");
		Assert.Equal(1, Play.Int("TutorialChecKey"));
		Assert.False(Play.Has("TutorialOnTexture"));
		Assert.Equal(1, TutorialManager.instance.CheckTutorial);
		p.Run("tap soundoff");
		Assert.Equal(1, Play.Int("SoundChecKey"));
		p.Run("tap soundon", "tap Menu", "wait 0.5");
		Assert.Equal(0, Play.Int("SoundChecKey"));
		Assert.Equal("MainMenuScreen", Play.Screen());
		p.NoFaults();
	}

	[Fact]
	public void HighScores_LocalTopTenTabsAndBack()
	{
		// Seeds two local entries: row 1 shows Ann with 900, row 2 shows rank 2, and an empty
		// score cell holds a single space.
		var p = Play.Menu("User0", "Ann", "User0score", 900, "User1", "Bob", "User1score", 500);
		p.Run("tap HiScore", "wait 0.5");
		Assert.Equal("LocalHighScorePopUp", Play.Screen("HighScoreSubScreenManager(Clone)"));
		Assert.Equal("Ann", Play.Text("Name1"));
		Assert.Equal("900", Play.Text("Score1"));
		Assert.Equal("2", Play.Text("Rank2"));
		Assert.Equal(" ", Play.Text("Score3"));
		// The FRIENDS tab closes the local list and Local reopens it; OVERALL calls the platform
		// and escape returns to the main menu.
		p.Run("tap FRIENDS", "wait 0.5");
		Assert.False(Play.Has("HighScoreSubScreenManager(Clone)"));
		p.Run("tap Local", "wait 0.5");
		Assert.True(Play.Has("HighScoreSubScreenManager(Clone)"));
		Assert.Contains("[platform] Show_Score", p.Run("tap OVERALL"));
		p.Run("key escape", "wait 0.5");
		Assert.Equal("MainMenuScreen", Play.Screen());
		Assert.False(Play.Has("HighScoreSubScreenManager(Clone)"));
		p.NoFaults();
	}

	[Fact]
	public void Tutorial_EightStepsThenScoringStarts()
	{
		// Without TutorialChecKey the first Drive runs the tutorial; its screens advance on a
		// tilt, on a held boost, or after about two seconds each.
		var p = Play.Menu();
		p.Run("tap Drive", "wait 0.5");
		const string tm = "GameplayTutorialManager(Clone)";
		Assert.Equal("TutorialTiltScreen", Play.Screen(tm));
		p.Run("tilt 0.3", "wait 0.2", "tilt 0", "wait 0.1");
		Assert.Equal("TutorialAwesomScreen", Play.Screen(tm));
		p.Run("wait 2.1");
		Assert.Equal("TutorialTapToBoostScreen", Play.Screen(tm));
		p.Run("hold 2.5");
		Assert.Equal("TutorialGoodRideScreen", Play.Screen(tm));
		p.Run("wait 2.1");
		Assert.Equal("CollectMoneyScreen", Play.Screen(tm));
		Assert.True(Play.Has("TutorialCar(Clone)"));
		p.Run("wait 2.5");
		Assert.Equal("TutorialMoneyCollectedScreen", Play.Screen(tm));
		p.Run("wait 2.1");
		Assert.Equal("CompleteMissionToGetHighScoreScreen", Play.Screen(tm));
		p.Run("wait 2.1");
		Assert.Equal("YouAreReadyTutorialScreen", Play.Screen(tm));
		// Distance stays 0 throughout the tutorial and grows only once it has ended and
		// TutorialChecKey is stored as 1.
		Assert.Equal("0", Play.Text("Distance"));
		p.Run("wait 2.5");
		Assert.False(Play.Has(tm));
		Assert.Equal(1, Play.Int("TutorialChecKey"));
		Assert.True(int.Parse(Play.Text("Distance")) > 0);
		p.NoFaults();
	}

	[Fact]
	public void LaneRunner_CountdownThenKeysAndSwipesChangeLaneUnlessBlocked()
	{
		var p = new Play("lanes");
		Player runner = GameObject.Find("Player").GetComponent<Player>();
		// The lane scene starts on a 3-second countdown; a key pressed during it leaves the runner
		// in lane 0.
		Assert.Equal("3", Play.Text("CountDown"));
		p.Run("key right", "wait 0.5");
		Assert.Equal(0, runner.mPosIndex);
		p.Run("wait 3");
		Assert.Equal(Player.ePlayerState.Running, runner.meState);
		// Once running, the left sensor is set at the leftmost lane, so a left key leaves lane
		// index 0 unchanged.
		Assert.True(runner.mbSensorLeft);
		p.Run("key left", "wait 1.1");
		Assert.Equal(0, runner.mPosIndex);
		p.Run("key right", "wait 1.1");
		// One lane right puts the runner at x 4 (two decimals); a swipe of 100 across moves right,
		// and -100 with a small vertical part moves left.
		Assert.Equal(4f, runner.transform.position.x, 2);
		p.Run("swipe 100 0", "wait 1.1");
		Assert.Equal(2, runner.mPosIndex);
		p.Run("swipe -100 10", "wait 1.1");
		Assert.Equal(1, runner.mPosIndex);
		Assert.Equal(4f, runner.transform.position.x, 2);
		float z = runner.transform.position.z;
		p.Run("wait 1");
		Assert.InRange(runner.transform.position.z - z, 9.9f, 10.1f);	// _Speed 10
		// Time.timeScale is static and stays 2 after this line.
		Time.timeScale = 2;	// two physics steps a frame: a key still moves one lane
		p.Run("key left", "wait 1.1");
		Assert.Equal(0, runner.mPosIndex);
		p.NoFaults();
	}

	[Fact]
	public void Xml_CommandPrintsTagsAndContents()
	{
		string file = Path.Combine(Path.GetTempPath(), "gametests-list.xml");
		// A list with an attribute and padded text; the expected lines show the attribute is not
		// printed and text is shown after the opening tag.
		File.WriteAllText(file, "<list><item id=\"1\"> apple </item><item>pear</item></list>");
		var p = new Play(null);
		// Empty lines are dropped and each line is trimmed before the comparison.
		string[] lines = p.Run("xml " + file).Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(new[] { "<list>", "<item> apple", "</item>", "<item> pear", "</item>", "</list>" }, Array.ConvertAll(lines, l => l.Trim()));
		p.NoFaults();
	}

	[Fact]
	public void SceneHelpers_MovingTextZoomSpinTimedDestroyAndRestart()
	{
		var p = Play.Ride(false);
		p.Run("open SpeedUpPopUp", "wait 0.2");
		float x = GameObject.Find("SpeedUpText").transform.position.x;
		// 0.2 s after the popup opens, its text has moved to an x between 0.5 and 1.19.
		Assert.InRange(x, 0.5f, 1.19f);
		p.Run("open BustedPopUp", "wait 0.5");
		// The busted image has been zoomed away from 0.34, and the back wheel turns within 0.1 s.
		Assert.NotEqual(0.34f, GameObject.Find("BustedPopUpImage").transform.localScale.x);
		Quaternion wheel = GameObject.Find("Back wheel").transform.rotation;
		p.Run("wait 0.1");
		Assert.NotEqual(wheel, GameObject.Find("Back wheel").transform.rotation);
		// The font size is read before the later steps and compared at the end.
		int font = GameObject.Find("Speed").guiText.fontSize;
		p.Run("open CoinCollectEffect", "wait 1.2");
		// The coin effect destroys itself within 1.2 s, and Restart brings the loading screen
		// back.
		Assert.False(Play.Has("CoinCollectEffect(Clone)"));
		p.Run("tap Restart");
		Assert.True(Play.Has("LoadingScreen"));
		p.NoFaults();
		// changefontSize: a size of 20 designed for 480 pixels high, on a 480-pixel screen
		Assert.Equal(20, font);
	}
}

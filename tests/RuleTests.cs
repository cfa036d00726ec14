// The rules the jobs rest on, checked on the live level through the game's own code.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts its own session through Play, so every test gets a fresh prefs file. Tests run
/// one at a time because they share static game state and the console writers.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// Rewrites all ten top-ten slots: the given scores fill slots from 0 with the names N0, N1 and
	/// so on, and the remaining slots get an empty name and 0. For example, Scores(500, 300) leaves
	/// N0:500, N1:300 and eight empty slots.
	/// </summary>
	static void Scores(params int[] scores)
	{
		for(int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetString("User" + i, i < scores.Length ? "N" + i : "");
			PlayerPrefs.SetInt("User" + i + "score", i < scores.Length ? scores[i] : 0);
		}
	}

	/// <summary>
	/// Renders the table as name:score pairs. An empty slot reads ":0", and Trim drops the final
	/// separator.
	/// </summary>
	static string TopTen()
	{
		string s = "";
		for(int i = 0; i < 10; i++)
			s += PlayerPrefs.GetString("User" + i) + ":" + PlayerPrefs.GetInt("User" + i + "score") + " ";
		return s.Trim();
	}

	[Fact]
	public void TopTen_InsertsBelowTiesShiftsDownAndDropsTheTenth()
	{
		// The session comes first so that the table below is written into this test's own prefs
		// file.
		var p = Play.Menu();
		Scores(1000, 900, 800, 700, 600, 500, 400, 300, 200, 100);
		// 850 falls between 900 and 800, so every lower entry moves down one slot and the old
		// tenth entry (N9:100) drops out.
		ScoreHandler._instance.UpdateScoreForPlayer("Mid", 850);
		Assert.Equal("N0:1000 N1:900 Mid:850 N2:800 N3:700 N4:600 N5:500 N6:400 N7:300 N8:200", TopTen());
		// A tie goes after the existing equal score, not in front of it.
		ScoreHandler._instance.UpdateScoreForPlayer("Tie", 900);
		Assert.Equal("N0:1000 N1:900 Tie:900 Mid:850 N2:800 N3:700 N4:600 N5:500 N6:400 N7:300", TopTen());
		ScoreHandler._instance.UpdateScoreForPlayer("Last", 301);
		Assert.Equal("N0:1000 N1:900 Tie:900 Mid:850 N2:800 N3:700 N4:600 N5:500 N6:400 Last:301", TopTen());
		// A second 301 only ties the tenth entry, so it doesn't enter and the table stays as it
		// was.
		ScoreHandler._instance.UpdateScoreForPlayer("Low", 301);
		Assert.Equal("N0:1000 N1:900 Tie:900 Mid:850 N2:800 N3:700 N4:600 N5:500 N6:400 Last:301", TopTen());
		Scores(500, 300);
		// With only two real entries, even a score of 1 beats the first empty slot's 0.
		ScoreHandler._instance.UpdateScoreForPlayer("First", 1);
		Assert.Equal("N0:500 N1:300 First:1 :0 :0 :0 :0 :0 :0 :0", TopTen());
		p.NoFaults();
	}

	[Theory]
	[InlineData(0, 1, false, 1)]	// same day: no bonus
	[InlineData(1, 1, true, 2)]	// next day: the streak goes on
	[InlineData(2, 2, true, 0)]	// a gap of a day or more: back to the first day
	[InlineData(1, 4, true, 4)]	// the fifth day is the last
	[InlineData(3, 2, true, 0, "23_59_59")]	// claimed late in the evening, back days later
	public void DailyBonus_StreakFollowsTheClaimDate(int daysAgo, int count, bool bonus, int countAfter, string clock = "0_0_0")
	{
		// Menu presets today's claim stamp; the lines below overwrite it with the case's own date.
		var p = Play.Menu();
		DateTime claim = DateTime.Now.AddDays(-daysAgo);
		// The stamp is year_month_day followed by the case's clock. For the last case, that is
		// 23:59:59 three days before today.
		PlayerPrefs.SetString("StoredDateTime", Play.Day(claim) + "_" + clock);
		// One minute before the claim, in the default format of Convert.ToString.
		PlayerPrefs.SetString("StoredDateTime1", Convert.ToString(claim.AddMinutes(-1)));
		PlayerPrefs.SetString("previousTime==", Play.Day(claim));
		PlayerPrefs.SetInt("DailyBonusDayCount", count);
		// For example, daysAgo 1 with count 1 gives a bonus and moves the count to 2. daysAgo 2
		// gives a bonus but resets the count to 0.
		Assert.Equal(bonus, DailyBonusHandler.instance.DailyBonusCheckStatus());
		Assert.Equal(countAfter, Play.Int("DailyBonusDayCount"));
		// asked again the same day: the streak moves once a day at most
		DailyBonusHandler.instance.DailyBonusCheckStatus();
		Assert.Equal(countAfter, Play.Int("DailyBonusDayCount"));
		// Day5Bonus is only checked on the final day of the streak.
		if(countAfter == 4)
			Assert.InRange(Play.Int("Day5Bonus"), 0, 4);
		p.NoFaults();
	}

	/// <summary>
	/// Opens the revive offer through the gameplay screen manager and lets it settle for 0.1 s. It
	/// returns the shown price, or null if that text isn't active.
	/// </summary>
	static string Offer(Play p)
	{
		GamePlayHandler.instance.ScreenManagervar.LoadScreen("ResurrectScreen");
		p.Run("wait 0.1");
		return Play.Text("ResurrectCoins");
	}

	[Fact]
	public void Revive_PriceDoublesToTheCapAndAnUnpaidOfferIsNotRaised()
	{
		// 100 coins is below every price, so no offer in this test can be paid.
		var p = Play.Menu("C1", 100);
		string prices = "";
		for(int i = 0; i < 9; i++)
			prices += Offer(p) + " ";
		// Nine openings in a row show the price starting at 500 and doubling up to a cap of 64000.
		Assert.Equal("500 1000 2000 4000 8000 16000 32000 64000 64000", prices.Trim());
		// With ResurrectCount at 6 the price is 500 × 2^6 = 32000.
		ScoreHandler.ResurrectCount = 6;
		Assert.Equal("32000", Offer(p));
		p.Run("tap Yes", "wait 0.3");
		// Without enough coins, Yes leads to the out-of-coins screen and leaves the balance
		// untouched.
		Assert.Equal("OutOffCoinScreen", Play.Screen());
		Assert.Equal(100, Play.Int("C1"));
		// The refused offer doesn't raise the next one.
		Assert.Equal("32000", Offer(p));
		p.Run("tap Yes", "wait 0.3");
		Assert.Equal("32000", Offer(p));
		p.NoFaults();
	}

	[Fact]
	public void Mission1_TasksNeedTheirThresholdsAndCompletionOpensThePopup()
	{
		var p = Play.Menu();
		ScoreHandler s = ScoreHandler._instance;
		Func<string> Tasks = () => Play.Int("MissionTask1") + " " + Play.Int("MissionTask2") + " " + Play.Int("MissionTask3");
		// Each counter is one short of its task's threshold: 500 distance, 30 vehicles passed and
		// 10 coins.
		s.mfPlayerDistenceTravelled = 499; s.VehicalPassCount = 29; s.RideTotleCoin = 9;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal("0 0 0", Tasks());
		s.mfPlayerDistenceTravelled = 500;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal("1 0 0", Tasks());
		// One finished task isn't enough, so no popup clone appears.
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		p.Run("wait 0.1");
		Assert.False(Play.Has("MissionCompleteScreenManager(Clone)"));
		s.VehicalPassCount = 30;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal("1 1 0", Tasks());
		s.RideTotleCoin = 10;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal("1 1 1", Tasks());
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		p.Run("wait 0.1");
		Assert.Equal("MissionCompleteScreen", Play.Screen("MissionCompleteScreenManager(Clone)"));
		// Completing the mission zeroes the ride's coin and pass counters.
		Assert.Equal(0, s.RideTotleCoin);
		Assert.Equal(0, s.VehicalPassCount);
		p.NoFaults();
	}

	[Fact]
	public void Missions_CrashesRevivesAndCoinsCountForTheirTasks()
	{
		// mission 4: the tenth crash completes "crash 10 times"
		var p = Play.Menu("TutorialChecKey", 1, "CurrentSelectedMission", 3);
		// With traffic left on, the first crash of this ride is the tenth.
		GamePlayHandler.instance.TotleCrassInGame = 9;
		p.Run("tap Drive", "wait 3.5");
		Assert.Equal("ResurrectScreen", Play.Screen());
		Assert.Equal(1, Play.Int("MissionTask2"));
		// mission 9: "resurrect twice" counts revives, not crashes; a revive ends the crash's slow motion
		p = Play.Menu("TutorialChecKey", 1, "CurrentSelectedMission", 8, "C1", 5000);
		// 5000 coins pay for the first revive.
		p.Run("tap Drive", "wait 3.5", "tap Yes", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		p.Run("wait 4");
		Assert.Equal("ResurrectScreen", Play.Screen());
		// After one revive the task value is still 0; after the second it is 1.
		Assert.Equal(0, Play.Int("ResurrectTwice"));
		p.Run("tap Yes", "wait 4");
		Assert.Equal("ResurrectScreen", Play.Screen());
		Assert.Equal(1, Play.Int("ResurrectTwice"));
		// mission 10: the ride's coins add up to "collect 10,000 coins"
		PlayerPrefs.SetInt("CurrentSelectedMission", 9);
		// 9990 stored plus 10 from this ride makes exactly 10,000.
		PlayerPrefs.SetInt("TotleMagnetCoinCollection", 9990);
		ScoreHandler._instance.TotleCoins = 10;
		Assert.Equal(0, Play.Int("MissionTask2"));
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal(1, Play.Int("MissionTask2"));
		// mission 6: its completion starts the coin total again
		PlayerPrefs.SetInt("CurrentSelectedMission", 5);
		// Tasks 1 and 3 are marked done so that task 2, already set above, completes mission 6.
		PlayerPrefs.SetInt("MissionTask1", 1); PlayerPrefs.SetInt("MissionTask3", 1);
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		Assert.Equal(0, Play.Int("TotleMagnetCoinCollection"));
		// mission 5: the vehicles passed over the rides reach 40
		PlayerPrefs.SetInt("CurrentSelectedMission", 4);
		PlayerPrefs.SetInt("MissionTask1", 0);
		// 25 is below 40 and leaves the task open; 40 meets it.
		ScoreHandler._instance.VehicalPassCount = 25;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal(0, Play.Int("MissionTask1"));
		ScoreHandler._instance.VehicalPassCount = 40;
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal(1, Play.Int("MissionTask1"));
		p.NoFaults();
		// mission 7: ten cars passed without a coin tick task 3; its completion starts that run again for mission 8
		p = Play.Menu("TutorialChecKey", 1, "CurrentSelectedMission", 6, "MissionTask1", 1, "MissionTask2", 1);
		ObstacleCreation traffic = GamePlayHandler.instance.ObstacleCreationScriptvar;
		traffic._trafficGroups = new[] { traffic._trafficGroups[0] };	// two cars in the side lanes, passed 4 away
		// The ride is left from the pause menu, so it ends without a coin collected.
		p.Run("tap Drive", "wait 11.5", "tap Pause", "wait 0.3", "tap Menu", "wait 0.5");
		GamePlayHandler.instance.MissionCheckStatus();
		Assert.Equal(1, Play.Int("MissionTask3"));
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		// OK on the completion popup moves the mission index from 6 to 7.
		p.Run("wait 0.3", "tap OK", "wait 0.3");
		Assert.Equal(7, Play.Int("CurrentSelectedMission"));
		GamePlayHandler.instance.MissionCheckStatus();
		// The new mission starts its task 3 again.
		Assert.Equal(0, Play.Int("MissionTask3"));
		p.NoFaults();
	}

	[Fact]
	public void MissionReward_LastMissionCapsTheMultiplierAndNothingFollows()
	{
		// Mission index 9 with all three tasks done, starting from 0 coins.
		var p = Play.Menu("C1", 0, "CurrentSelectedMission", 9, "MissionTask1", 1, "MissionTask2", 1, "MissionTask3", 1);
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		p.Run("wait 0.3", "tap OK", "wait 0.3");
		Assert.Equal(10, Play.Int("MissionMultiPlier"));
		// The reward is 100 coins, and the multiplier ends at 10.
		Assert.Equal(100, Play.Int("C1"));
		Assert.Equal(10, Play.Int("CurrentSelectedMission"));
		Assert.Equal(0, Play.Int("MissionTask3"));
		// With the index now past the last mission, finished tasks open no popup.
		PlayerPrefs.SetInt("MissionTask1", 1); PlayerPrefs.SetInt("MissionTask2", 1); PlayerPrefs.SetInt("MissionTask3", 1);
		GamePlayHandler.instance.MissionCompletionCheckStatus();
		p.Run("wait 0.3");
		Assert.False(Play.Has("MissionCompleteScreenManager(Clone)"));
		p.NoFaults();
	}

	[Fact]
	public void Garage_PriceTableTimersAndLevelCap()
	{
		// 60000 coins covers the four paid levels: 1500 + 5000 + 15000 + 30000 leaves 8500.
		var p = Play.Menu("C1", 60000);
		p.Run("tap Garage", "wait 0.5");
		string log = "";
		for(int i = 0; i < 5; i++)
		{
			p.Run("tap UpGradeCoinPullerButton");
			// The key with its leading space is read as written. Its value rises by 5 with each
			// level, from 10 to 25.
			log += Play.Int("C1") + "/" + Play.Int("CoinPullerUpgradeState") + "/" + Play.Int(" CoinPuller") + " ";
		}
		// The fifth tap, at level 4, charges nothing and changes nothing: 4 is the cap.
		Assert.Equal("58500/1/10 53500/2/15 38500/3/20 8500/4/25 8500/4/25", log.Trim());
		Assert.Equal("BarFilled", GameObject.Find("CoinPullerBI_4").guiTexture.texture.name);
		Assert.Equal("GarageSubScreen", Play.Screen("GarageSubScreenManager(Clone)"));
		p.NoFaults();
	}

	[Fact]
	public void Boost_EmptyMeterSpendsAStoredBoostOrRefillsWithoutOneAndAFullMeterBanksOne()
	{
		var p = Play.Ride(false);
		BoostController b = GamePlayHandler.instance.BoostControllerScriptVar;
		// An almost empty meter, held for 0.1 s, empties and is refilled to about 100, and the
		// stored count reads 2 afterwards.
		b._fcurrentBoost = 0.05f;
		p.Run("hold 0.1");
		Assert.Equal(2, Play.Int("TotalBoost"));
		Assert.InRange(b._fcurrentBoost, 99f, 100f);
		PlayerPrefs.SetInt("TotalBoost", 0);
		b._fcurrentBoost = 0.05f;
		// With nothing stored, the meter refills slowly (about 3–6 after 1 s) and the bike gets no
		// boost speed.
		p.Run("hold 1");
		Assert.Equal(0, Play.Int("TotalBoost"));
		Assert.InRange(b._fcurrentBoost, 3f, 6f);
		Assert.Equal(0f, Play.Bike._fboostSpeed);
		// The meter reaches 100 within 0.1 s. A full meter banks one boost and starts again near
		// 0.
		b._fcurrentBoost = 99.95f;
		p.Run("wait 0.1");
		Assert.Equal(1, Play.Int("TotalBoost"));
		Assert.InRange(b._fcurrentBoost, 0f, 1f);
		p.NoFaults();
	}

	[Theory]
	[InlineData(499, "Yes", "ShopPageScreen")]
	[InlineData(499, "No", "GamePlayScreen")]
	[InlineData(500, null, "GamePlayScreen")]
	public void HeadStart_NeedsItsPrice(int coins, string answer, string screen)
	{
		// The head start costs 500. 499 coins brings up the out-of-coins screen, where Yes leads
		// to the shop and No returns to the ride.
		var p = Play.Menu("TutorialChecKey", 1, "C1", coins);
		GamePlayHandler.instance.ObstacleCreationScriptvar._trafficGroups = new GameObject[0];
		p.Run("tap Drive", "wait 0.5", "tap headstartbutton", "wait 0.3");
		Assert.Equal(coins >= 500, Play.Bike.IsHeadStart);
		Assert.Equal(coins >= 500 ? coins - 500 : coins, Play.Int("C1"));
		if(answer != null)
		{
			Assert.Equal("MegaBoostOutOffCoinScreen", Play.Screen());
			p.Run("tap " + answer, "wait 0.3");
		}
		Assert.Equal(screen, Play.Screen());
		float z = Play.Bike.transform.position.z;
		p.Run("wait 0.5");
		// Unless the player went to the shop, the bike covers more than 20 units in 0.5 s.
		Assert.Equal(answer != "Yes", Play.Bike.transform.position.z > z + 20);
		p.NoFaults();
	}

	[Fact]
	public void Upgrade_ExactPriceBuys()
	{
		// Exactly 1500 coins buys the first double-score level, leaving 0.
		var p = Play.Menu("C1", 1500);
		p.Run("tap Garage", "wait 0.5", "tap UpGradeDoubbleScoreButton");
		Assert.Equal(0, Play.Int("C1"));
		Assert.Equal(1, Play.Int("DoubbleUpgradeState"));
		Assert.Equal(10, Play.Int(" DoubbleScore"));
		Assert.Equal("GarageScreen", Play.Screen());
		p.NoFaults();
	}

	[Fact]
	public void Girl_Needs80000ThenStaysUnlockedForTheChoice()
	{
		// 79999 is one coin short, so the balance stays the same and the out-of-coins screen
		// opens.
		var p = Play.Menu("C1", 79999);
		p.Run("tap Garage", "wait 0.5", "tap HitGirl25000", "wait 0.5");
		Assert.Equal(79999, Play.Int("C1"));
		Assert.Equal("ShopPageOutOffCoinScreen", Play.Screen());
		PlayerPrefs.SetInt("C1", 80000);
		p.Run("tap No", "wait 0.5", "tap HitGirl25000");
		Assert.Equal(0, Play.Int("C1"));
		Assert.Equal(1, Play.Int("CurrentCharacter"));
		// Picking the girl again after switching back costs nothing more.
		p.Run("tap RacerActiveButton", "tap HitGirl25000");
		Assert.Equal(0, Play.Int("C1"));
		Assert.Equal(1, Play.Int("CurrentCharacter"));
		p.Run("tap RacerActiveButton");
		Assert.Equal(0, Play.Int("CurrentCharacter"));
		Assert.True(Play.Bike.ActivateBoyRacer.activeSelf);
		p.NoFaults();
	}

	[Fact]
	public void TinyXml_ClosingTagsAttributesAndAMissingBracket()
	{
		var r = new TinyXmlReader("<list><item id=\"7\"> a </item></list><x>tail");
		string seen = "";
		// Read("list") stops after the list's closing tag.
		while(r.Read("list"))
			seen += (r.isOpeningTag ? "<" + r.tagName + ">" + r.content : "</" + r.tagName + ">") + " ";
		Assert.Equal("<list> <item>a </item>", seen.Trim());
		Assert.False(r.isOpeningTag);
		Assert.Equal("list", r.tagName);
		// <x> is read, but there is no later bracket, so Read returns false while tagName already
		// holds x.
		Assert.False(r.Read());	// an opening tag with nothing after it
		Assert.Equal("x", r.tagName);
		var broken = new TinyXmlReader("<a>text<b");
		// The unclosed <b leaves "text" as <a>'s content. Every later Read fails.
		Assert.True(broken.Read());
		Assert.Equal("text", broken.content);
		Assert.False(broken.Read());
		Assert.False(broken.Read());
	}

	[Fact]
	public void Store_PaidAnswerCreditsThePackAndRemovesAds()
	{
		var p = Play.Menu("C1", 300);
		// The purchase answer is static, so it is restored in finally; otherwise a failing assert
		// would leave "true" for later tests.
		try
		{
			PhonePlatform.PurchaseAnswer = "true";
			p.Run("tap CoinShop", "wait 0.5", "tap 2.99Price");
			// The 2.99 pack adds 17000 to the 300 already held.
			Assert.Equal(17300, Play.Int("C1"));
			Assert.Equal("17300", Play.Text("CoinBalance"));
			p.Run("tap Back", "wait 0.5");
			Assert.Contains("[platform] Hide_Banner_Ads", p.Run("tap Remove_Ads"));
			Assert.Equal(1, Play.Int("IsAdsRemoved"));
			p.Run("wait 0.1");
			Assert.Null(GameObject.Find("Remove_Ads").GetComponent<GUIItemButton>());
			// Once ads are removed, the button's component is gone and the tap finds no item.
			Assert.Contains("no item Remove_Ads", p.Run("tap Remove_Ads"));
		}
		finally
		{
			PhonePlatform.PurchaseAnswer = "false";
		}
		p.NoFaults();
	}
}

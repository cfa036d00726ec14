// The start: the game's screen prefabs, popups and HUD, one builder each (see Screens.cs for the helpers).
using System.Collections.Generic;
using UnityEngine;

public static partial class Screens
{
	// ---- popups and effects that are GUI ----

	static void Popups()
	{
		// the revive offer's time bar (ResurrectScreen._XpCamera): runs out in about 28 s
		NewRoot("Xp_Camera", 4);
		// NewRoot has just made Xp_Camera the current root, so Child parents the bar under it;
		// ResurrectScreen reaches the whole prefab through Prefab("Xp_Camera").
		GameObject bar = Child("XP_ProgressBar");
		bar.AddComponent<MeshRenderer>();
		bar.AddComponent<ProgrssbarScript>();

		// coins raining over the daily bonus popup for a moment, seen by their own camera
		GameObject cam = NewRoot("Camera 1", 4);
		// This text becomes a child of "Camera 1". The next NewRoot moves mRoot away, so nothing
		// else is added to that camera.
		Text("CoinShower", 340, 240, "+ COINS", 30);
		// This prefab is built before MenuSubScreens, which fetches it with
		// Prefab("DailyBonusCoinEffect") for the daily bonus screen. Building it later would make
		// that lookup log an error and return null.
		DailyBonusEffectHandler coins = NewRoot("DailyBonusCoinEffect", 4).AddComponent<DailyBonusEffectHandler>();
		// mcam is the "Camera 1" root, with the coin text under it.
		coins.mcam = cam;
		coins.Delaytime = 1.5f;

		// speed up: the text flies in from the right, stays a second, flies out to the left
		MOVETEXT move = Popup("SpeedUpPopUp", 3f).AddComponent<MOVETEXT>();
		// The x is given in pixels. Text divides by W, so 1.2 * 800 = 960 becomes 1.2, which is
		// the same screen fraction as _intialPosX, just off the right edge. The text is a child of
		// the popup's shown part, because Popup left mRoot there.
		move._GuiTextObject = Text("SpeedUpText", 1.2f * W, 300, "SPEED UP!", 30).transform;
		// The three x values are screen fractions: start at 1.2, stop at 0.5 (the centre), and end
		// at -0.3, off the left edge.
		move._intialPosX = 1.2f;
		move._StayPostionX = 0.5f;
		move._FinalPostionX = -0.3f;
		move._delaytimeLimit = 1f;
		move._movingSpeed = 1.5f;
		move.movestart = true;

		// Each zoom popup lasts 2 s. Its name is the lookup key: Wire hands BustedPopUp and
		// PersuitPopUp to PlayerController.
		ZoomPopup("BustedPopUp", "BUSTED!");
		ZoomPopup("PersuitPopUp", "EVADE THE PURSUIT!");	// a chase begins
		// GameLevel.PoliceCar looks up EvadePersuitPopUp. GameLevel.Build runs Screens.Build
		// before the world, so the prefab exists by then.
		ZoomPopup("EvadePersuitPopUp", "EVADED!");

		// "+10" floating up
		NewRoot("ScorePopUp", 3).AddComponent<AIScoreMove>();
		// The text sits under the ScorePopUp root, which carries AIScoreMove. Wire gives this
		// prefab to GamePlayHandler.ScorePopUp.
		Text("ScorePopUpText", 400, 150, "+10", 24);

		// the running power-up's panel (PlayerController.powerUpTimer)
		NewScreen<PowerPopUpGuiItemManager>("PowerPopUp", 3);
		// The icon and text belong to the PowerPopUp root, which Wire gives to
		// PlayerController.powerUpTimer.
		Image("PowerIcon", 60, 260, 60, 60);
		Text("PowerText", 40, 220, "POWER UP");
	}

	/// A timed gameplay popup (hidden while paused, gone after delay seconds of riding or at the
	/// game over); the helpers then add to its shown part. Returns its root.
	static GameObject Popup(string name, float delay)
	{
		// Depth 3 puts popups in front of the screens (1) and sub-screens (2).
		GameObject root = NewRoot(name, 3);
		ObJectDestroyManager d = root.AddComponent<ObJectDestroyManager>();
		d.DelayTime = delay;
		// Child runs before the assignment, so the shown part is parented under the root. Only
		// afterwards does mRoot move to it, so the helpers called next add into the shown part,
		// the object ObJectDestroyManager is given.
		d.child = mRoot = Child(name + "Shown");
		// The root is returned rather than mRoot, so callers add components to the root (as with
		// MOVETEXT) while Text and Image go into the shown part.
		return root;
	}

	static void ZoomPopup(string name, string text)
	{
		Popup(name, 2f);
		GameObject image = Child(name + "Image");
		// The position is set directly in screen fractions rather than through Image, which would
		// zero the scale and size by pixel inset.
		image.transform.position = new Vector3(0.5f, 0.6f, mZ);
		image.transform.localScale = new Vector3(0.34f, 0.3f, 1f);	// sized by its scale, which Zooming pulses
		image.AddComponent<GUITexture>().texture = Tex(name);
		image.AddComponent<Zooming>();
		// 400 / 800 = 0.5 and 290 / 480 ≈ 0.6, so the text lies over the image's centre. Its depth
		// mZ + 0.1 = 3.1 puts it in front of the image at 3.
		Text(name + "Text", 400, 290, text, 30);
	}

	// ---- sub-screen managers of the ride ----

	static void GameplaySubScreens()
	{
		// head-start offer during the 3 s countdown
		NewScreen<GameplaysubscreenGuiItemManager>("GamePlaySubscreen", 2);
		Item("headstartbutton", 160, 200, 180, 60);
		Item("megaheadstart", 640, 200, 180, 60);
		Text("HeadStartPrice", 140, 160, "500");
		Text("MegaHeadStartPrice", 620, 160, "1000");
		// Item and Text leave mRoot unchanged, so mRoot is still the GamePlaySubscreen root.
		// _firstScreen must match that root's name, and Wire fetches the manager by the name
		// "GameplaySubscreenManager".
		NewManager("GameplaySubscreenManager", "GamePlaySubscreen", new[] { mRoot });

		// the tutorial's pages, in the order TutorialManager shows them
		string[][] pages = {
			new[] { "TutorialTiltScreen", "Tilt your phone to steer" },
			new[] { "TutorialAwesomScreen", "Awesome!" },
			new[] { "TutorialTapToBoostScreen", "Touch and hold the screen to boost" },
			new[] { "TutorialGoodRideScreen", "Good ride!" },
			new[] { "CollectMoneyScreen", "Ride close past a car to collect money" },
			new[] { "TutorialMoneyCollectedScreen", "Money collected!" },
			new[] { "CompleteMissionToGetHighScoreScreen", "Complete missions to raise your score multiplier" },
			new[] { "YouAreReadyTutorialScreen", "You are ready!" },
		};
		// Each page gets its own screen root, and the array keeps the roots in page order.
		GameObject[] tutorial = new GameObject[pages.Length];
		for(int i = 0; i < pages.Length; i++)
		{
			NewScreen<TutorialPageGUIItemManager>(pages[i][0], 2);
			// The text's name is derived from the page name; for example, "TutorialTiltScreen"
			// gives "TutorialTiltText".
			Text(pages[i][0].Replace("Screen", "Text"), 260, 340, pages[i][1], 24);
			// The root is stored now, before the next NewScreen replaces mRoot.
			tutorial[i] = mRoot;
		}
		// The first page, TutorialTiltScreen, opens first; Wire gives this manager to
		// TutorialManager.TutorialScreen.
		NewManager("GameplayTutorialManager", pages[0][0], tutorial);

		// mission complete popup over the game over screen
		NewScreen<MissionCompleteGUIItemManager>("MissionCompleteScreen", 3);
		Text("MissionCompleteTitle", 300, 420, "MISSION COMPLETE", 24);
		MissionSetCompletionHandler done = mRoot.AddComponent<MissionSetCompletionHandler>();
		done.MissionSetTexture = Image("CompletedMissionPicture", 400, 330, 100, 100).guiTexture;
		// Tex caches by name, so these ten are the same Texture2D objects that MissionPanel hands
		// to MissionSetHandler.
		done.CurrentMissionTexture = Texs("Mission", 10);
		done.MultiplierText = Text("NewMultiplier", 300, 260);
		done.CoinMultiplierText = Text("RewardCoins", 460, 260);
		Item("OK", 330, 170, 120, 50);
		Item("SHARE", 470, 170, 120, 50);
		NewManager("MissionCompleteScreenManager", "MissionCompleteScreen", new[] { mRoot });

		// the game over screen's companion: the current mission's progress
		NewScreen<GameOverSubScreenManager>("GameOverSubScreen", 2);
		// At y 170, the task texts sit at 205, 170 and 135, each with its mark 20 px to its left
		// (x 240 against 260).
		MissionPanel(170);
		NewManager("GameOverSubScreenManager", "GameOverSubScreen", new[] { mRoot });
	}

	// ---- sub-screen managers of the menus ----

	static void MenuSubScreens()
	{
		// local top ten under the high score screen
		NewScreen<LocalScoreGUIItemManager>("LocalHighScorePopUp", 2);
		// The thirty texts form three blocks of ten: names at 0–9, scores at 10–19 and ranks at
		// 20–29, with row i at index i in each block.
		GUIText[] rows = new GUIText[30];
		for(int i = 0; i < 10; i++)
		{
			// Rows step down by 28 px from 365, so the tenth row (i = 9) is at 113.
			float y = 365 - i * 28;
			rows[i] = Text("Name" + (i + 1), 300, y);
			rows[10 + i] = Text("Score" + (i + 1), 520, y);
			rows[20 + i] = Text("Rank" + (i + 1), 230, y);
		}
		mRoot.AddComponent<LocalScoreGUITextManager>().DisplayText = rows;
		NewManager("HighScoreSubScreenManager", "LocalHighScorePopUp", new[] { mRoot });

		// all ten missions with locks and marks under the mission screen
		NewScreen<GUIItemsManager>("MissionSubScreen", 2);
		MissionSubScreenTextDisplay list = mRoot.AddComponent<MissionSubScreenTextDisplay>();
		list.DisplayText = new GUIText[30];
		list.Mission = new GUITexture[10];
		list.MissionLockCheck = new GUITexture[10];
		for(int m = 0; m < 10; m++)
		{
			// m / 5 picks the column and m % 5 the row. For example, m = 7 gives x = 130 + 380 =
			// 510 and y = 400 − 2 × 66 = 268.
			float x = 130 + (m / 5) * 380, y = 400 - (m % 5) * 66;
			string name = "Mission" + (m + 1);
			list.Mission[m] = Image(name + "Mark", x - 60, y, 24, 24).guiTexture;
			list.MissionLockCheck[m] = Image(name + "Lock", x - 30, y, 24, 24).guiTexture;
			// Mission m's three task lines go to indices 3m, 3m + 1 and 3m + 2, at y + 18, y and y
			// − 18.
			for(int k = 0; k < 3; k++)
				list.DisplayText[3 * m + k] = Text(name + "Task" + (k + 1), x, y + 18 - k * 18, "", 12);
		}
		list.MissionCompleteTexture = Tex("MissionDone");
		list.MissionUnCompleteTexture = Tex("MissionOpen");
		list.MissionLockImg = Tex("MissionLocked");
		NewManager("MissionSubScreenManager", "MissionSubScreen", new[] { mRoot });

		Garage();

		// daily bonus popup over the main menu
		NewScreen<DailyBonusGUIItemManager>("DailyBonusScreen", 3).CoinCollectEffectObject = Prefab("DailyBonusCoinEffect");
		Text("DailyBonusTitle", 330, 450, "DAILY BONUS", 24);
		DaillyBonusIMageHandler days = mRoot.AddComponent<DaillyBonusIMageHandler>();
		string[] amounts = { "500", "1000", "1500", "2000" };
		// There are five days at x 160 to 640, 120 apart. Days 1–4 show their amount, while day 5
		// shows "?" and its text is kept as Day5TextDisplay.
		for(int i = 0; i < 5; i++)
		{
			days.ImagesObject.Add(Image("Day" + (i + 1), 160 + 120 * i, 380, 100, 90).guiTexture);
			GUIText amount = Text("Day" + (i + 1) + "Bonus", 140 + 120 * i, 320, i < 4 ? amounts[i] : "?");
			if(i == 4)
				days.Day5TextDisplay = amount;
		}
		days.NormalTexture = Texs("DayNormal", 5);
		days.SelectedTexture = Texs("DaySelected", 5);
		days.BoostDay5SelectedTexture = new[] { Tex("Day5Boosts"), Tex("Day5Coins") };
		Item("CollectButton", 400, 90, 160, 50);
		NewManager("DailyBonusSubScreenManager", "DailyBonusScreen", new[] { mRoot });

		// Facebook connect page (nothing in the game opens it; `open FacebookConnectManager`)
		NewScreen<FacebookConnectGUiItemManager>("FacebookConnectScreen", 3);
		Item("FaceBookConnectButton", 300, 140, 180, 40);
		Item("PlayAsGuestButton", 500, 140, 180, 40);
		NewManager("FacebookConnectManager", "FacebookConnectScreen", new[] { mRoot });
	}

	/// Upgrades, boost tanks, no cops / no trucks and the characters, under the garage screen.
	static void Garage()
	{
		// NewScreen makes ShopScroll the screen root's GUIItemsManager. GarageManager goes on the
		// same root.
		ShopScroll shop = NewScreen<ShopScroll>("GarageSubScreen", 2);
		mRoot.AddComponent<GarageManager>().filledTexture = Tex("BarFilled");
		// Each upgrade gets four level images at x 240, 300, 360 and 420.
		for(int i = 1; i <= 4; i++)
		{
			Image("CoinPullerBI_" + i, 180 + 60 * i, 400, 50, 20);
			Image("DoubbleScoreBI_" + i, 180 + 60 * i, 320, 50, 20);
		}
		Image("UpgradeCoinpullerTexture", 520, 400, 80, 40);
		Image("UpgradeDoubbleScoreTexture", 520, 320, 80, 40);
		Item("UpGradeCoinPullerButton", 680, 400);
		Item("UpGradeDoubbleScoreButton", 680, 320);

		Item("500CoinBoostTank", 200, 220, 160, 50);
		Item("500CoinsNoCops", 400, 220, 160, 50);
		Item("500CoinsNoTrucks", 600, 220, 160, 50);
		// BoostDisplayTextManager sits on the text's own object, not on the screen root.
		Text("BoostTanks", 190, 265).gameObject.AddComponent<BoostDisplayTextManager>();
		shop.buttonNoCop = Image("NoCopsTexture", 400, 265, 40, 30).guiTexture;
		shop.buttonNoTruck = Image("NoTrucksTexture", 600, 265, 40, 30).guiTexture;

		GameObject racer = Item("RacerActiveButton", 280, 120, 160, 50);
		GameObject girl = Item("HitGirl25000", 520, 120, 160, 50);
		shop.buttonRacer = Image("RacerChangingTexture", 280, 160, 60, 24).guiTexture;
		shop.buttongirl = Image("HitGirlChangingTexture", 520, 160, 60, 24).guiTexture;
		shop.ActivatedPlayerTexture = Tex("CharacterActive");
		shop.DeActivatedPlayerTexture = Tex("CharacterSelectable");
		shop.DeActivatedPlayerTextureUnlocked = Tex("CharacterLocked");
		shop.NoCopActivatedTexture = Tex("Bought");
		shop.LockCopTexture = Tex("ForSale");
		ButtonList characters = mRoot.AddComponent<ButtonList>();
		characters._button.Add(racer.guiTexture);
		characters._button.Add(girl.guiTexture);
		// Because Tex caches by name, these are the very textures the two items were created with.
		// Each button's normal texture is therefore its own, in the same order as _button.
		characters.normalTexture = new[] { Tex("RacerActiveButton"), Tex("HitGirl25000") };
		characters.selectedTexture = Texs("CharacterPicked", 2);
		NewManager("GarageSubScreenManager", "GarageSubScreen", new[] { mRoot });
	}

	// ---- GUIHandler's screens ----

	static GameObject[] MenuScreens()
	{
		// This list's order becomes the order of GUIHandler's _screens.
		List<GameObject> screens = new List<GameObject>();

		MainMenu();
		// MainMenu leaves mRoot at the MainMenuScreen root.
		screens.Add(mRoot);

		// the ride's HUD
		NewScreen<GamePlayScreenGUIItemsManager>("GamePlayScreen", 1);
		Item("Pause", 740, 430, 80, 60);
		GUIText score = Text("Score", 320, 455, "0", 12);
		score.gameObject.AddComponent<ResizeText>();
		GUIText speed = Text("Speed", 140, 40, "0");
		speed.gameObject.AddComponent<changefontSize>()._currentfontSize = 20;
		// Score, speed, coins, distance, boosts and multiplier are handed over in this order.
		TextManager(GUITextManager.Screentype.gameplayscreen, score, speed,
			Text("Coins", 520, 455), Text("Distance", 320, 420), Text("Boosts", 700, 40), Text("Multiplier", 520, 420));
		screens.Add(mRoot);

		NewScreen<PauseScreenGUIItemsManager>("PauseScreen", 1);
		Text("PausedTitle", 340, 450, "PAUSED", 24);
		Item("Resume", 400, 330, 160, 50);
		Item("Play", 400, 260, 160, 50);
		Item("Menu", 400, 190, 160, 50);
		MissionPanel(70);
		screens.Add(mRoot);

		ResurrectScreenGUIItemManager revive = NewScreen<ResurrectScreenGUIItemManager>("ResurrectScreen", 1);
		// This is the time bar built first in Popups.
		revive._XpCamera = Prefab("Xp_Camera");
		Text("ReviveTitle", 330, 330, "REVIVE?", 24);
		revive.ResurrectCoinText = Text("ResurrectCoins", 380, 260, "500");
		YesNo(160);
		screens.Add(mRoot);

		NewScreen<OutOfCoinGUIItemManager>("OutOffCoinScreen", 1);
		Text("OutOfCoinsTitle", 250, 330, "NOT ENOUGH COINS - BUY MORE?", 20);
		YesNo(160);
		screens.Add(mRoot);

		// over the head-start offer (z 2), so in front of it
		NewScreen<MegaBoostOutOfCoinGUIItemmanager>("MegaBoostOutOffCoinScreen", 3);
		Text("MegaBoostOutOfCoinsTitle", 250, 380, "NOT ENOUGH COINS - VISIT THE SHOP?", 20);
		// The buttons sit at y 300, higher than the other Yes/No pages at 160 and 240.
		YesNo(300);
		screens.Add(mRoot);

		GameOverScreenGUIItemManager over = NewScreen<GameOverScreenGUIItemManager>("GameOverScreen", 1);
		over.GarageSubscreenmanager = Prefab("GarageSubScreenManager");
		over.GameOverSubscreenManager = Prefab("GameOverSubScreenManager");
		GUIText high = Text("HighScore", 550, 430);
		// The high score text is both HighSCore's object and the second text of the
		// GUITextManager.
		over.HighSCore = high.gameObject;
		TextManager(GUITextManager.Screentype.gameoverscreen, Text("YourScore", 250, 430), high, Text("TotalCoins", 250, 390), Text("PlayerName", 380, 300));
		Item("TAP TO CHANGE", 600, 300, 160, 40);
		Item("Submit", 730, 300, 90, 40);
		Item("Menu", 160, 50);
		Item("Retry", 400, 50);
		Item("Garage", 640, 50);
		screens.Add(mRoot);

		// The exits map to the places in order: MenuBack (160, 50), Back (720, 430, 100 wide) and
		// Play (640, 50). The resurrect shop has only ResurrectBack, at (160, 50).
		screens.Add(Shop("ShopPageScreen", "MenuBack", "Back", "Play"));
		screens.Add(Shop("ShopPageResurrectScreen", "ResurrectBack"));

		ShopPageOutOffCoinsGUIItemManager noCoins = NewScreen<ShopPageOutOffCoinsGUIItemManager>("ShopPageOutOffCoinScreen", 1);
		noCoins.GarageSubscreenmanager = Prefab("GarageSubScreenManager");
		Text("ShopOutOfCoinsTitle", 250, 330, "NOT ENOUGH COINS - VISIT THE SHOP?", 20);
		YesNo(240);
		screens.Add(mRoot);

		SettingScreenGUIItemManager settings = NewScreen<SettingScreenGUIItemManager>("SettingScreen", 1);
		Item("TutorialButton", 300, 330, 160, 50);
		// Image returns the GameObject, so TutorialOnTexture is the picture's object rather than
		// its texture.
		settings.TutorialOnTexture = Image("TutorialOnTexture", 420, 330, 40, 40);
		Item("soundon", 300, 250, 120, 50);
		Item("soundoff", 500, 250, 120, 50);
		TextManager(GUITextManager.Screentype.Settingscreen,
			Text("CoinBalance", 200, 170), Text("Attempts", 420, 170), Text("BestScore", 200, 140), Text("BestDistance", 420, 140));
		Item("Menu", 160, 50);
		Item("Play", 640, 50);
		screens.Add(mRoot);

		NewScreen<GarageScreenGUIItemManager>("GarageScreen", 1);
		TextManager(GUITextManager.Screentype.Garagescreen, Text("CoinBalance", 340, 460));
		Item("Menu", 120, 40, 120, 50);
		Item("Play", 680, 40, 120, 50);
		screens.Add(mRoot);

		HighScoreScreenGUIItemManager scores = NewScreen<HighScoreScreenGUIItemManager>("HighScoreDisplayScreen", 1);
		scores.HighScoreSubscreen = Prefab("HighScoreSubScreenManager");
		ButtonList tabs = mRoot.AddComponent<ButtonList>();
		string[] names = { "Local", "FRIENDS", "OVERALL" };
		tabs.normalTexture = new Texture2D[3];
		tabs.selectedTexture = new Texture2D[3];
		for(int i = 0; i < 3; i++)
		{
			// The tabs sit at x 250, 400 and 550. Their normal textures are the cached textures
			// the items were created with.
			tabs._button.Add(Item(names[i], 250 + 150 * i, 420, 130, 50).guiTexture);
			tabs.normalTexture[i] = Tex(names[i]);
			tabs.selectedTexture[i] = Tex(names[i] + "Selected");
		}
		Item("Challenges", 700, 420, 130, 50);
		TextManager(GUITextManager.Screentype.HighScoreScreen, Text("CoinBalance", 340, 60));
		Item("Menu", 160, 40);
		Item("Play", 640, 40);
		screens.Add(mRoot);

		NewScreen<MissionScreenGUiItemManager>("MissionScreen", 1).MissionSubScreenManager = Prefab("MissionSubScreenManager");
		TextManager(GUITextManager.Screentype.MissionScreen, Text("CoinBalance", 340, 460));
		Item("Menu", 160, 30, 140, 40);
		Item("Play", 640, 30, 140, 40);
		screens.Add(mRoot);

		return screens.ToArray();
	}

	static void MainMenu()
	{
		MainScreenGUIItemsManager main = NewScreen<MainScreenGUIItemsManager>("MainMenuScreen", 1);
		main.GarageSubscreenmanager = Prefab("GarageSubScreenManager");
		main.DailyBonusSubScreenManager = Prefab("DailyBonusSubScreenManager");
		Text("Title", 300, 440, "MAIN MENU", 30);
		// the items slide in from the right as the menu enters
		GUIShiftHandler shift = mRoot.AddComponent<GUIShiftHandler>();
		shift._tempInApp = true;
		List<GUIItemInfo> infos = new List<GUIItemInfo>();
		// Drive is the one larger item, at 200 × 80 px.
		GameObject drive = Slide(infos, "Drive", 400, 300, 200, 80);
		Slide(infos, "Missions", 400, 190);
		main._ShopBtn = Slide(infos, "CoinShop", 150, 190);
		Slide(infos, "Garage", 650, 190);
		main._LeaderBoardBtn = Slide(infos, "HiScore", 150, 90);
		Slide(infos, "SETTINGSPage", 650, 90);
		main._RemoveAdBtn = Slide(infos, "Remove_Ads", 680, 410);
		shift._guiItemInfo = infos.ToArray();
		// SaveShiftPosition on Drive points at the same GUIShiftHandler that holds every slide's
		// info.
		drive.AddComponent<SaveShiftPosition>()._shiftHandler = shift;
	}

	/// An item that enters by its MenuItemEntryAnim, listed for the screen's GUIShiftHandler.
	static GameObject Slide(List<GUIItemInfo> infos, string name, float x, float y, float w = 140, float h = 50)
	{
		GUIItemInfo info = new GUIItemInfo();
		info._itemName = name;
		info._uiItem = Item(name, x, y, w, h);
		// This is the place Item put the item, in screen fractions. For Drive: (400 / 800, 300 /
		// 480, 1) = (0.5, 0.625, 1).
		info._endPosition = info._uiItem.transform.position;
		info._menuItemAnim = info._uiItem.AddComponent<MenuItemEntryAnim>();
		info._menuItemAnim._EndPos = info._endPosition;
		infos.Add(info);
		return info._uiItem;
	}

	/// A coin shop page: five coin packs by price and the given way(s) out.
	static GameObject Shop(string name, params string[] exits)
	{
		NewScreen<ShopScreenGUIItemManager>(name, 1);
		string[] packs = { "0.99", "2.99", "4.99", "9.99", "19.99" };
		string[] coins = { "5000", "17000", "38500", "87000", "195000" };
		for(int i = 0; i < 5; i++)
		{
			// The pack buttons are named after their price, for example "0.99Price", and sit at x
			// 120 to 680.
			Item(packs[i] + "Price", 120 + 140 * i, 250, 120, 60);
			Text("CoinPriseText" + (i + 1), 90 + 140 * i, 200, "$" + packs[i]);
			Text("CoinPack" + (i + 1), 90 + 140 * i, 300, coins[i]);
		}
		TextManager(GUITextManager.Screentype.Shopscreen, Text("CoinBalance", 340, 400));
		// The exits take positions in order, so Shop accepts at most three exits.
		float[][] places = { new[] { 160f, 50f }, new[] { 720f, 430f }, new[] { 640f, 50f } };
		for(int i = 0; i < exits.Length; i++)
			Item(exits[i], places[i][0], places[i][1], exits[i] == "Back" ? 100 : 140, 50);
		return mRoot;
	}

	// ---- scene objects of the level ----

	static void SceneObjects(GameObject[] screens)
	{
		// the menus' background, hidden during a ride
		mRoot = null;
		// Resetting mRoot and mZ keeps the scene objects out of the last prefab built. Build has
		// already passed mAssets to Host.MakePrefab, so nothing from here on becomes a prefab.
		mZ = 0;
		GameObject bg = mBG = new GameObject("BG");
		bg.transform.position = new Vector3(0.5f, 0.5f, 0f);
		bg.transform.localScale = Vector3.zero;
		GUITexture back = bg.AddComponent<GUITexture>();
		back.texture = Tex("MenuBackground");
		// With a zero scale, only the pixel inset sizes the picture: a full 800 × 480 centred on
		// the screen.
		back.pixelInset = new Rect(-W / 2, -H / 2, W, H);

		// red flashing overlay of a police chase (PoliceCarAi, PlayerController)
		GameObject police = mPolice = new GameObject("police effect");
		police.transform.position = new Vector3(0.5f, 0.5f, 5f);
		police.transform.localScale = Vector3.one;
		GUITexture flash = police.AddComponent<GUITexture>();
		flash.texture = Tex("PoliceFlash");
		// An alpha of 0 makes the overlay start fully transparent.
		flash.color = new Color(128f, 128f, 128f, 0f);

		// the boost meter (GamePlayHandler.progressbar, BoostController._progressbar), shown while riding
		mProgressBar = new GameObject("ProgressBar");
		mRoot = mProgressBar;
		// From here on, Image and Child add to the progress bar at depth 1.
		mZ = 1;
		Image("BoostBarFrame", 400, 24, 210, 22);
		mBoostBar = Child("BoostBar");
		// The bar's y of 24 / 480 = 0.05 lines it up with the frame. Its depth 1.1 puts it in
		// front of the frame at 1.
		mBoostBar.transform.position = new Vector3(0.5f, 24 / H, 1.1f);
		mBoostBar.transform.localScale = new Vector3(0.25f, 0.03f, 1f);	// BoostController scales x with the meter
		mBoostBar.AddComponent<GUITexture>().texture = Tex("BoostBar");
		// The boost button is a plain Image with no GUIItemButton. Wire gives its texture to
		// BoostController.BoostTexture.
		mBoostButton = Image("BoostButton", 740, 100, 80, 80);

		// scene = true keeps GUIHandler out of the prefab tables, so Prefab cannot find it. Wire
		// reaches it through mGUIHandler, and it opens on MainMenuScreen.
		mGUIHandler = NewManager("GUIHandler", "MainMenuScreen", screens, true).gameObject;
		mGUIHandler.AddComponent<GuiHandler>();
		mGUIHandler.AddComponent<ResulutionHelper>();
	}
}

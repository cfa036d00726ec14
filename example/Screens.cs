// The start: builds the game's screens in code, as Unity's prefabs would (GUIHandler and its screens, the sub-screen managers, the popups and the HUD).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every GUI object of the game level. Screen items get a pixel rect of their own on the 800x480
/// screen (x, y = the rect's centre, y from the bottom); screens shown together use distinct rects
/// and popups lie in front (greater z). The top-left 100x100 corner is left free for GuiHandler's
/// Restart button.
/// </summary>
public static partial class Screens
{
	const float W = 800f, H = 480f;

	static readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();
	static readonly Dictionary<string, Texture2D> mTextures = new Dictionary<string, Texture2D>();
	static readonly List<GameObject> mAssets = new List<GameObject>();
	static GameObject mRoot;	// the object the helpers below add to
	static float mZ;		// its depth
	static GameObject mGUIHandler, mBG, mPolice, mProgressBar, mBoostBar, mBoostButton;

	/// The GUI prefab of that name (screens, sub-screen managers, popups), or null.
	public static GameObject Prefab(string name)
	{
		GameObject go;
		if(mPrefabs.TryGetValue(name, out go))
			return go;
		Console.Error.WriteLine("Screens: no GUI prefab named " + name);
		return null;
	}

	public static void Build()
	{
		mPrefabs.Clear();
		mTextures.Clear();
		mAssets.Clear();

		// prefabs that others point at come first
		Popups();
		GameplaySubScreens();
		MenuSubScreens();
		GameObject[] screens = MenuScreens();

		foreach(GameObject go in mAssets)
			Host.MakePrefab(go);

		SceneObjects(screens);
	}

	/// Fields of the world's scripts that point at GUI objects; then the HUD group is hidden until
	/// a ride starts.
	public static void Wire()
	{
		GamePlayHandler gph = Find<GamePlayHandler>();
		gph.BG = mBG;
		gph.progressbar = mProgressBar;
		gph.ScreenManagervar = mGUIHandler.GetComponent<ScreenManager>();
		gph.GameplaySubScreen = Prefab("GameplaySubscreenManager");
		gph.MissionCompleteScreenManager = Prefab("MissionCompleteScreenManager");
		gph.ScorePopUp = Prefab("ScorePopUp");
		gph.PurchaseStatus = Texs("PurchaseStatus", 5);
		Find<TutorialManager>().TutorialScreen = Prefab("GameplayTutorialManager");
		PlayerController pc = Find<PlayerController>();
		pc.SpeedUpPopUp = Prefab("SpeedUpPopUp");
		pc.BustedPopUp = Prefab("BustedPopUp");
		pc.EvadePersuitPopUp = Prefab("PersuitPopUp");
		pc.powerUpTimer = Prefab("PowerPopUp");
		pc.PoliceChessEffect = mPolice;
		BoostController bc = Find<BoostController>();
		bc._progressbar = mBoostBar.transform;
		bc.BoostTexture = mBoostButton.guiTexture;
		bc.BoostPressTexture = Tex("BoostPressed");
		bc._fProgressBarmaxscale = mBoostBar.transform.localScale.x;
		bc._fTutorialProgressBarmaxscale = mBoostBar.transform.localScale.x;
		mProgressBar.SetActive(false);
	}

	static T Find<T>() where T : Component
	{
		foreach(GameObject go in Host.SceneObjects)
		{
			T c = go.GetComponent<T>();
			if(c != null)
				return c;
		}
		return null;
	}

	// ---- helpers ----

	static Texture2D Tex(string name)
	{
		Texture2D tex;
		if(!mTextures.TryGetValue(name, out tex))
		{
			tex = new Texture2D(2, 2);
			tex.name = name;
			mTextures[name] = tex;
		}
		return tex;
	}

	/// name1 .. nameN
	static Texture2D[] Texs(string name, int count)
	{
		Texture2D[] texs = new Texture2D[count];
		for(int i = 0; i < count; i++)
			texs[i] = Tex(name + (i + 1));
		return texs;
	}

	static void Asset(GameObject go)
	{
		mPrefabs[go.name] = go;
		mAssets.Add(go);
	}

	/// A prefab's root at depth z; the helpers below add to it.
	static GameObject NewRoot(string name, float z)
	{
		mRoot = new GameObject(name);
		mZ = z;
		Asset(mRoot);
		return mRoot;
	}

	/// A screen prefab: its root carries the screen's GUIItemsManager.
	static T NewScreen<T>(string name, float z) where T : GUIItemsManager
	{
		return NewRoot(name, z).AddComponent<T>();
	}

	/// A sub-screen-manager prefab (or a scene object when scene is set) showing its screens.
	static ScreenManager NewManager(string name, string first, GameObject[] screens, bool scene = false)
	{
		GameObject go = new GameObject(name);
		if(!scene)
			Asset(go);
		ScreenManager sm = go.AddComponent<ScreenManager>();
		sm._screens = screens;
		sm._firstScreen = first;
		return sm;
	}

	static GameObject Child(string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = mRoot.transform;
		return go;
	}

	/// A picture, w x h pixels centred on x, y.
	static GameObject Image(string name, float x, float y, float w, float h)
	{
		GameObject go = Child(name);
		go.transform.position = new Vector3(x / W, y / H, mZ);
		go.transform.localScale = Vector3.zero;
		GUITexture tex = go.AddComponent<GUITexture>();
		tex.texture = Tex(name);
		tex.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		return go;
	}

	/// A button the screen's handler knows by name.
	static GameObject Item(string name, float x, float y, float w = 140, float h = 50)
	{
		GameObject go = Image(name, x, y, w, h);
		go.AddComponent<GUIItemButton>()._texNormalState = go.guiTexture.texture;
		return go;
	}

	static GUIText Text(string name, float x, float y, string text = "", int size = 16)
	{
		GameObject go = Child(name);
		go.transform.position = new Vector3(x / W, y / H, mZ + 0.1f);
		GUIText t = go.AddComponent<GUIText>();
		t.text = text;
		t.fontSize = size;
		return t;
	}

	/// The screen's texts that GUITextManager fills, in its order for that kind of screen.
	static void TextManager(GUITextManager.Screentype type, params GUIText[] texts)
	{
		GUITextManager m = mRoot.AddComponent<GUITextManager>();
		m.CurrentScreenType = type;
		m.DisplayText = texts;
	}

	/// The current mission's tasks, picture, marks and multipliers (pause and game over screens).
	static void MissionPanel(float y)
	{
		MissionSetHandler m = mRoot.AddComponent<MissionSetHandler>();
		m.MissionSetTexture = Image("MissionPicture", 160, y, 100, 100).guiTexture;
		m.Task1 = Text("Task1", 260, y + 35);
		m.Task2 = Text("Task2", 260, y);
		m.Task3 = Text("Task3", 260, y - 35);
		m.Task1CompletionState = Image("Task1Mark", 240, y + 35, 20, 20).guiTexture;
		m.Task2CompletionState = Image("Task2Mark", 240, y, 20, 20).guiTexture;
		m.Task3CompletionState = Image("Task3Mark", 240, y - 35, 20, 20).guiTexture;
		m.MissionComplete = Tex("TaskDone");
		m.MissionUnComplete = Tex("TaskOpen");
		m.CurrentMissionTexture = Texs("Mission", 10);
		m.MultiplierText = Text("MissionMultiplier", 620, y + 20);
		m.CoinMultiplierText = Text("MissionCoins", 620, y - 20);
		MissionCompletionCheckHandler marks = mRoot.AddComponent<MissionCompletionCheckHandler>();
		marks.Task1CompletionState = m.Task1CompletionState;
		marks.Task2CompletionState = m.Task2CompletionState;
		marks.Task3CompletionState = m.Task3CompletionState;
	}

	/// Yes / No of the revive offer and the out-of-coins pages.
	static void YesNo(float y)
	{
		Item("Yes", 300, y);
		Item("No", 500, y);
	}
}

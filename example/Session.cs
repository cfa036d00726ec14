// The start: one run of the game driven by typed commands (touch, tilt, keys, keyboard, time), printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the player's part: each command touches, tilts, presses or waits and runs at least one
/// frame (0.02 s); show, prefs and xml print what there is to see.
/// </summary>
public class Session
{
	/// <summary>
	/// Each Host.Step counts as one 0.02 s frame, and Seconds turns a duration into a frame count
	/// with this value, so "wait 1" runs 50 frames.
	/// </summary>
	const float Frame = 0.02f;
	/// <summary>
	/// Numbers are parsed and printed with the invariant culture, so "0.5" reads and prints with a
	/// dot whatever the machine's locale is.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	readonly TextWriter mOut;

	public Session(TextWriter output)
	{
		mOut = output;
	}

	/// A fresh world: level 0 (the loading screen) or the named level, and a few frames.
	public void Start(string level = null)
	{
		// The host is reset first, so the level loads into an empty world.
		Host.Reset();
		// The phone platform is attached only while ExternalInterfaceHandler.RequestHandler is
		// still null.
		if(ExternalInterfaceHandler.RequestHandler == null)
			PhonePlatform.Attach();
		Levels.Register();
		// No name means the loading screen. An unknown name gives a negative index, which the next
		// check rejects and which lists the valid names.
		int index = level == null ? Levels.Loading : Levels.IndexOf(level);
		if(index < 0)
			throw new ArgumentException("unknown level " + level + " (levels: " + Levels.Names + ")");
		Host.LoadLevel(index);
		// Five frames let the loaded level run its first updates before any command arrives.
		Frames(5);
	}

	/// Runs one command line ('#' starts a comment).
	public void Execute(string line)
	{
		// Everything from the first '#' is dropped, so "tap Play # start" runs "tap Play".
		int hash = line.IndexOf('#');
		if(hash >= 0)
			line = line.Substring(0, hash);
		// The line splits on whitespace into at most two parts, the command word and the rest.
		// That keeps "type hello world" whole as one argument.
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// Only a FormatException from Number is caught here. It reports the whole line and still
		// advances one frame, while any other exception propagates to the caller.
		try
		{
			Run(words[0].ToLowerInvariant(), arg);
		}
		catch(FormatException)
		{
			mOut.WriteLine("bad number in: " + line);
			Frames(1);
		}
	}

	void Run(string command, string arg)
	{
		// Every branch, directly or through its helper, ends by requesting at least one frame.
		// Frames skips them once a quit has been requested.
		switch(command)
		{
		case "tap": Tap(arg); break;
		case "hold": Hold(Number(arg)); break;
		case "tilt":
			// Tilt replaces only the x of the acceleration, and y and z keep their last values.
			Host.Acceleration = new Vector3(Number(arg), Host.Acceleration.y, Host.Acceleration.z);
			Frames(1);
			break;
		case "swipe": Swipe(arg); break;
		case "key": Key(arg); break;
		case "type": Host.KeyboardType(arg); Frames(1); break;
		case "done": Host.KeyboardDone(); Frames(1); break;
		case "cancel": Host.KeyboardCancel(); Frames(1); break;
		case "wait": Frames(Seconds(Number(arg))); break;
		case "open": Open(arg); break;
		case "show": Show(); Frames(1); break;
		case "prefs": Prefs(); Frames(1); break;
		case "xml": Xml(arg); Frames(1); break;
		default:
			mOut.WriteLine("unknown command " + command + " (tap, hold, tilt, swipe, key, type, done, cancel, wait, open, show, prefs, xml)");
			Frames(1);
			break;
		}
	}

	// ---- input ----

	void Tap(string name)
	{
		// A visible GUIItem of that name wins. Only if none is found is a GUI.Button recorded in
		// Host.GuiButtons tried.
		GUIItem item = FindItem(name);
		Rect button;
		Vector3 p;
		if(item != null)
			p = item.guiTexture.GetScreenRect().center;
		else if(Host.GuiButtons.TryGetValue(name, out button))
			p = new Vector3(button.center.x, Screen.height - button.center.y, 0f);	// a GUI.Button (y from the top)
		else
		{
			mOut.WriteLine("no item " + name);
			Frames(1);
			return;
		}
		// The press lasts one frame and the release gets a frame of its own, so the item sees a
		// down and then an up.
		Host.Touch(true, p);
		Frames(1);
		Host.Touch(false, p);
		Frames(1);
	}

	/// The visible active item of that name; of several the front-most (greatest z), then the newest.
	static GUIItem FindItem(string name)
	{
		GUIItem found = null;
		foreach(GameObject go in Host.SceneObjects)
		{
			if(go.name != name || !go.activeInHierarchy)
				continue;
			GUIItem item = go.GetComponent<GUIItem>();
			if(item == null || !item.enabled || go.guiTexture == null || !go.guiTexture.enabled)
				continue;
			// Using >= lets a later object with equal z replace an earlier one.
			if(found == null || go.transform.position.z >= found.transform.position.z)
				found = item;
		}
		return found;
	}

	void Hold(float seconds)
	{
		// The hold lands on a free point so it presses no item. It stays down for the given
		// seconds, rounded to whole frames with at least one.
		Vector3 p = FreePoint();
		Host.Touch(true, p);
		Frames(Seconds(seconds));
		Host.Touch(false, p);
		Frames(1);
	}

	/// A point on no item and off the Restart button (top-left 100x100).
	static Vector3 FreePoint()
	{
		float w = Screen.width, h = Screen.height;
		var rects = new List<Rect>();
		foreach(GameObject go in Host.SceneObjects)
			if(go.activeInHierarchy && go.GetComponent<GUIItem>() != null && go.guiTexture != null && go.guiTexture.enabled)
				rects.Add(go.guiTexture.GetScreenRect());
		// In bottom-up screen coordinates, a rect starting at y h-100 covers the top-left 100x100
		// corner.
		rects.Add(new Rect(0, h - 100, 100, 100));
		// The search spirals out from the centre over 10 rings of 8 directions 45° apart, at
		// radius ring·min(w,h)/20. Ring 0 is the centre itself. On 800x480 the step is 24, so ring
		// 1 east is (424, 240).
		for(int ring = 0; ring < 10; ring++)
			for(int i = 0; i < 8; i++)
			{
				float a = i * Mathf.PI / 4, r = ring * Mathf.Min(w, h) / 20;
				Vector3 p = new Vector3(w / 2 + r * Mathf.Cos(a), h / 2 + r * Mathf.Sin(a), 0);
				if(p.x > 0 && p.x < w && p.y > 0 && p.y < h && !rects.Any(rc => rc.Contains(p)))
					return p;
			}
		// If every candidate is covered or off-screen, the centre is used anyway.
		return new Vector3(w / 2, h / 2, 0);
	}

	void Swipe(string arg)
	{
		string[] d = arg.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(d.Length != 2)
		{
			mOut.WriteLine("swipe DX DY");
			Frames(1);
			return;
		}
		// The swipe starts at the screen centre, and DX and DY are offsets in pixels.
		Vector3 from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0), by = new Vector3(Number(d[0]), Number(d[1]), 0);
		const int steps = 5;
		// The touch moves at 0/5, 1/5 … 5/5 of the way, one frame each, then releases at the end,
		// seven frames in all.
		for(int i = 0; i <= steps; i++)
		{
			Host.Touch(true, from + by * ((float)i / steps));
			Frames(1);
		}
		Host.Touch(false, from + by);
		Frames(1);
	}

	void Key(string name)
	{
		KeyCode key;
		switch(name.ToLowerInvariant())
		{
		// "escape" and "back" both send KeyCode.Escape.
		case "escape": case "back": key = KeyCode.Escape; break;
		case "left": key = KeyCode.LeftArrow; break;
		case "right": key = KeyCode.RightArrow; break;
		default:
			mOut.WriteLine("key escape, left or right");
			Frames(1);
			return;
		}
		Host.PressKey(key);
		Frames(1);
	}

	/// open PREFAB [DZ]: a world prefab goes DZ ahead of the bike (default: where the prefab stands).
	void Open(string arg)
	{
		string name = arg;
		float dz = 0;
		bool ahead = false;
		// The last word is taken as DZ only if it parses as a number, so "open Ramp 30" means
		// prefab Ramp at 30 ahead. Without a number, the whole argument is the name. space > 0
		// keeps the name non-empty.
		int space = arg.LastIndexOf(' ');
		if(space > 0 && float.TryParse(arg.Substring(space + 1), NumberStyles.Float, Inv, out dz))
		{
			name = arg.Substring(0, space).Trim();
			ahead = true;
		}
		// World prefabs of the current level are tried first. Screen prefabs are tried only when a
		// GUIHandler object exists.
		GameObject prefab = GameLevel.Prefab(name);
		bool world = prefab != null;
		if(prefab == null && GameObject.Find("GUIHandler") != null)
			prefab = Screens.Prefab(name);
		if(prefab == null)
		{
			mOut.WriteLine("no prefab " + name + " in this level");
			Frames(1);
			return;
		}
		GameObject go;
		// With DZ, the prefab keeps its own x and y, and its z is shifted by the bike's z plus DZ.
		// A prefab at z 5 with the bike at 100 and DZ 30 lands at 135.
		if(world && ahead && PlayerController.instance != null)
		{
			Vector3 p = prefab.transform.position;
			p.z += PlayerController.instance.transform.position.z + dz;
			go = UnityEngine.Object.Instantiate(prefab, p, prefab.transform.rotation) as GameObject;
		}
		else
			go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		mOut.WriteLine("opened " + go.name + (world ? " at z " + F(go.transform.position.z, 1) : ""));
		Frames(1);
	}

	static int Seconds(float seconds)
	{
		// Rounds to the nearest frame with a minimum of one. Math.Round rounds halves to even, so
		// 0.05 s gives 2.5, which becomes 2, and 0.001 s gives 1.
		return Math.Max(1, (int)Math.Round(seconds / Frame));
	}

	static float Number(string s)
	{
		// Bad or empty text throws FormatException, which Execute reports.
		return float.Parse(s, NumberStyles.Float, Inv);
	}

	static void Frames(int n)
	{
		// Stops early once the host has a quit request, so frames after a quit never run.
		for(int i = 0; i < n && !Host.QuitRequested; i++)
			Host.Step();
	}

	// ---- show ----

	void Show()
	{
		// Takes a snapshot of the active objects, which every section below reads.
		List<GameObject> scene = Host.SceneObjects.Where(go => go.activeInHierarchy).ToList();
		// Screens already printed under their manager go in here, so the second pass does not
		// print them again.
		var shown = new HashSet<GameObject>();

		// screen managers, each with its screen, state, input and items
		foreach(GameObject go in scene)
		{
			ScreenManager sm = go.GetComponent<ScreenManager>();
			if(sm == null)
				continue;
			GameObject screen = sm._currentScreen;
			string what = screen != null ? screen.name.Replace("(Clone)", "") : "no screen";
			GUIItemsManager gm = screen != null ? screen.GetComponent<GUIItemsManager>() : null;
			mOut.WriteLine("[" + go.name + "] " + what + (gm != null ? " " + gm.meState : "") + (sm._inputEnabled ? "" : ", input off"));
			if(screen != null)
			{
				shown.Add(screen);
				Items(screen);
			}
		}
		// screens not shown by a manager (leaving ones, the loading screen)
		foreach(GameObject go in scene)
		{
			GUIItemsManager gm = go.GetComponent<GUIItemsManager>();
			// Only root objects carrying a GUIItemsManager are listed. A screen that still has a
			// _screenManager is marked as leaving.
			if(gm == null || go.transform.parent != null || shown.Contains(go))
				continue;
			mOut.WriteLine("[" + go.name.Replace("(Clone)", "") + "] " + gm.meState + (gm._screenManager != null ? " (leaving)" : ""));
			Items(go);
		}

		if(Host.GuiButtons.Count > 0)
			mOut.WriteLine("buttons: " + string.Join(", ", Host.GuiButtons.Keys));

		// every visible text
		foreach(GameObject go in scene)
		{
			GUIText t = go.guiText;
			// Only non-blank texts inside the screen are printed, with line breaks shown as " / ".
			if(t != null && t.enabled && t.text.Trim().Length > 0 && OnScreen(go))
				mOut.WriteLine("  " + go.name + ": " + t.text.Replace("\n", " / ").Trim());
		}

		// popups and effects: clones that are not screens, screen managers, traffic, police or power-ups
		var effects = scene.Where(IsEffect).Select(go => go.name.Replace("(Clone)", "")).ToList();
		if(effects.Count > 0)
			mOut.WriteLine("effects: " + string.Join(", ", effects));

		// progress bars (the revive offer's time bar)
		foreach(GameObject go in scene)
		{
			ProgrssbarScript bar = go.GetComponent<ProgrssbarScript>();
			if(bar != null && bar.enabled)
				mOut.WriteLine("  " + go.name + ": " + F(bar._Completion * 100, 0) + "%");
		}

		World();
		Runner();
	}

	static bool IsEffect(GameObject go)
	{
		// An effect is any clone that is not a screen, screen manager, traffic (AIParentDestroy),
		// police, or power-up tag.
		return go.name.EndsWith("(Clone)") && go.GetComponent<GUIItemsManager>() == null
			&& go.GetComponent<ScreenManager>() == null && go.GetComponent<AIParentDestroy>() == null
			&& go.GetComponent<PoliceCarAi>() == null && go.tag != "Dubblescore" && go.tag != "CoinPuller";
	}

	void Items(GameObject screen)
	{
		var names = screen.GetComponentsInChildren<GUIItem>()
			.Where(i => i.enabled && i.guiTexture != null && i.guiTexture.enabled)
			.Select(i => i.name).ToList();
		if(names.Count > 0)
			mOut.WriteLine("  items: " + string.Join(", ", names));
	}

	// within the screen (items and texts slide in from off-screen)
	static bool OnScreen(GameObject go)
	{
		Vector3 p = go.transform.position;
		// Positions are in 0..1 screen units. The 0.01 margin still counts items resting exactly
		// on an edge.
		return p.x > -0.01f && p.x < 1.01f && p.y > -0.01f && p.y < 1.01f;
	}

	void World()
	{
		PlayerController pc = PlayerController.instance;
		if(pc == null || GamePlayHandler.instance == null)
			return;
		GamePlayHandler game = GamePlayHandler.instance;
		Vector3 p = pc.transform.position;
		// && binds tighter than ||. So the state is riding while the game runs. Otherwise it is
		// crashed if the collider is off or the first child is inactive, and stopped if neither.
		string state = game._IsgameStart ? "riding" : !pc.collider.enabled || pc.transform.childCount > 0 && !pc.transform.GetChild(0).gameObject.activeSelf ? "crashed" : "stopped";
		float lean = pc.mTBikegameObject.eulerAngles.z;
		// Euler angles run 0..360, so they are mapped to -180..180. A lean of 350 prints as -10.
		if(lean > 180)
			lean -= 360;
		string extras = "";
		if(pc.IsHeadStart || pc.IsMegaHeadStart)
			extras += pc.IsMegaHeadStart ? ", mega head start" : ", head start";
		if(pc.runningPowerup != PlayerController.PowerUp.None)
			extras += ", " + pc.runningPowerup;
		// Boost speed is listed only from 0.5 upward, so it is left out below that.
		if(game.BoostControllerScriptVar != null && pc._fboostSpeed >= 0.5f)
			extras += ", boost +" + F(pc._fboostSpeed, 0);
		mOut.WriteLine("bike: x " + F(p.x, 1) + " z " + F(p.z, 1) + " speed " + F(pc._PlayerDisplaySpeed, 0)
			+ " lean " + F(lean, 0) + ", " + state + extras);
		if(game.BoostControllerScriptVar != null)
			mOut.WriteLine("boost meter " + F(game.BoostControllerScriptVar._fcurrentBoost, 0) + ", tanks " + PlayerPrefs.GetInt("TotalBoost"));

		SurfaceMovement road = SurfaceMovement.instance;
		if(road != null && road.firstTrack != null && road.secondTrack != null)
			mOut.WriteLine("road: " + road.firstTrack.name + " from z " + F(road.firstTrack.position.z, 0) + ", "
				+ road.secondTrack.name + " from z " + F(road.secondTrack.position.z, 0));

		// traffic and power-ups from 20 behind to 160 ahead, nearest first
		var near = new List<KeyValuePair<float, string>>();
		foreach(GameObject go in Host.SceneObjects)
		{
			if(!go.activeInHierarchy)
				continue;
			bool car = go.GetComponent<AIHandler>() != null, power = go.tag == "Dubblescore" || go.tag == "CoinPuller";
			if(!car && !power)
				continue;
			// Only objects from 20 behind to 160 ahead of the bike are kept. They are then printed
			// by absolute distance, nearest first.
			float dz = go.transform.position.z - p.z;
			if(dz < -20 || dz > 160)
				continue;
			near.Add(new KeyValuePair<float, string>(dz, "  " + (power ? "power-up " : "") + go.name + " [" + go.tag + "] x "
				+ F(go.transform.position.x, 1) + " " + (dz >= 0 ? "+" : "") + F(dz, 1)));
		}
		mOut.WriteLine(near.Count == 0 ? "traffic: none near" : "traffic:");
		foreach(var n in near.OrderBy(n => Math.Abs(n.Key)))
			mOut.WriteLine(n.Value);

		foreach(PoliceCarAi police in Host.SceneObjects.Select(go => go.GetComponent<PoliceCarAi>()).Where(c => c != null))
		{
			// A positive value means the police car has a smaller z than the bike, so it is
			// behind.
			float back = p.z - police.transform.position.z;
			mOut.WriteLine("police: x " + F(police.transform.position.x, 1) + ", " + F(Math.Abs(back), 1) + (back >= 0 ? " behind" : " ahead")
				+ ", in range " + F(police.PoliceRangeTime, 1) + " s");
		}
	}

	// the lane runner level
	void Runner()
	{
		// The runner line appears only when an object named Player carries a Player component.
		GameObject go = GameObject.Find("Player");
		Player runner = go != null ? go.GetComponent<Player>() : null;
		if(runner == null)
			return;
		Vector3 p = runner.transform.position;
		mOut.WriteLine("runner: lane " + runner.mPosIndex + " x " + F(p.x, 1) + " z " + F(p.z, 1) + " "
			+ (runner.enabled ? runner.meState.ToString() : "waiting")
			+ (runner.mbSensorLeft ? ", left blocked" : "") + (runner.mbSensorRight ? ", right blocked" : ""));
	}

	static string F(float v, int decimals)
	{
		// Fixed decimals in the invariant culture, so F(12.345f, 1) gives "12.3".
		return v.ToString("F" + decimals, Inv);
	}

	// ---- prefs ----

	/// Every PlayerPrefs key, sorted, with its value (strings quoted).
	void Prefs()
	{
		// An ordinal comparer sorts the keys by character code, the same on every machine.
		var keys = new SortedDictionary<string, object>(StringComparer.Ordinal);
		foreach(var kv in Host.Prefs)
			keys[kv.Key] = kv.Value;
		if(keys.Count == 0)
			mOut.WriteLine("no prefs saved");
		foreach(var kv in keys)
			mOut.WriteLine((kv.Key != kv.Key.Trim() ? "\"" + kv.Key + "\"" : kv.Key) + " = "
				+ (kv.Value is string ? "\"" + kv.Value + "\"" : string.Format(Inv, "{0}", kv.Value)));
	}

	// ---- xml ----

	void Xml(string file)
	{
		// A missing file is only reported, and the caller still runs its one frame.
		if(!File.Exists(file))
		{
			mOut.WriteLine("no file " + file);
			return;
		}
		TinyXmlReader reader = new TinyXmlReader(File.ReadAllText(file));
		// Each opening tag prints with its content, and each closing tag prints alone.
		while(reader.Read())
			mOut.WriteLine(reader.isOpeningTag ? "<" + reader.tagName + "> " + reader.content : "</" + reader.tagName + ">");
	}
}

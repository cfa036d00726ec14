// Test fixture: one fresh run of the game as the start joins it, with its own prefs file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh session: its own prefs file (preset with key/value pairs before the start), the
/// session's and the platform's output kept, commands run as the player types them.
/// </summary>
sealed class Play
{
	public readonly StringWriter Out = new StringWriter();
	readonly StringWriter mErr = new StringWriter();
	readonly Session mSession;

	public Play(string level, params object[] prefs)
	{
		Console.SetOut(Out);
		Console.SetError(mErr);
		string dir = Path.Combine(Path.GetTempPath(), "gametests");
		Directory.CreateDirectory(dir);
		Host.PrefsPath = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".prefs");
		for(int i = 0; i + 1 < prefs.Length; i += 2)
		{
			string key = (string)prefs[i];
			object v = prefs[i + 1];
			if(v is int) PlayerPrefs.SetInt(key, (int)v);
			else if(v is float) PlayerPrefs.SetFloat(key, (float)v);
			else PlayerPrefs.SetString(key, (string)v);
		}
		// what a fresh launch of the app starts from
		ScoreHandler.ResurrectCount = 0;
		GameOverScreenGUIItemManager._ratecount = 0;
		PhonePlatform.PurchaseAnswer = "false";
		mSession = new Session(Out);
		mSession.Start(level);
	}

	/// The main menu, settled; no daily bonus due unless the prefs say otherwise.
	public static Play Menu(params object[] prefs)
	{
		var p = new Play(null, prefs.Concat(prefs.Contains("StoredDateTime") ? new object[0] : new object[] { "StoredDateTime", Stamp(DateTime.Now) }).ToArray());
		p.Run("wait 1");
		return p;
	}

	/// Riding after the 3 s countdown (tutorial off), on a road without traffic unless asked.
	public static Play Ride(bool traffic, params object[] prefs)
	{
		Play p = Menu(prefs.Concat(new object[] { "TutorialChecKey", 1 }).ToArray());
		if(!traffic)
			GamePlayHandler.instance.ObstacleCreationScriptvar._trafficGroups = new GameObject[0];
		p.Run("tap Drive", "wait 3.5");
		return p;
	}

	/// Runs the commands; returns what they printed.
	public string Run(params string[] lines)
	{
		int from = Out.GetStringBuilder().Length;
		foreach(string line in lines)
			mSession.Execute(line);
		return Out.ToString().Substring(from);
	}

	/// The current screen of a screen manager object (GUIHandler or a sub-screen manager's clone), or null.
	public static string Screen(string manager = "GUIHandler")
	{
		GameObject go = GameObject.Find(manager);
		ScreenManager sm = go != null ? go.GetComponent<ScreenManager>() : null;
		return sm != null && sm._currentScreen != null ? sm._currentScreen.name.Replace("(Clone)", "") : null;
	}

	public static bool InputOn(string manager = "GUIHandler")
	{
		return GameObject.Find(manager).GetComponent<ScreenManager>()._inputEnabled;
	}

	/// The text of the newest active GUIText object of that name.
	public static string Text(string name)
	{
		GameObject go = Host.SceneObjects.LastOrDefault(o => o.name == name && o.activeInHierarchy && o.guiText != null);
		return go != null ? go.guiText.text : null;
	}

	public static bool Has(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static int Int(string key) { return PlayerPrefs.GetInt(key); }

	public static PlayerController Bike { get { return PlayerController.instance; } }

	public static string Day(DateTime d) { return d.Year + "_" + d.Month + "_" + d.Day; }

	/// A claim stamp of that day at 00:00:00.
	public static string Stamp(DateTime d) { return Day(d) + "_0_0_0"; }

	/// No script threw (the engine counts their exceptions).
	public void NoFaults()
	{
		string err = mErr.ToString();
		int at = err.IndexOf("Exception:", StringComparison.Ordinal);
		Assert.True(Host.ExceptionCount == 0, Host.ExceptionCount + " script exception(s): " + (at < 0 ? "" : err.Substring(Math.Max(0, at - 40), Math.Min(600, err.Length - Math.Max(0, at - 40)))));
	}
}

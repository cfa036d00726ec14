// The start: runs the game as Unity's player would, reading the player's commands from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Both options start unset: prefs falls back to "game.prefs", and level stays null when no
		// --level is given, in which case Session.Start receives null.
		string prefs = "game.prefs", level = null;
		for(int i = 0; i < args.Length; i++)
		{
			// Each flag consumes the argument after it. A flag in last place, or any other word,
			// falls through to the usage message and exit code 2.
			if(args[i] == "--prefs" && i + 1 < args.Length)
				prefs = args[++i];
			else if(args[i] == "--level" && i + 1 < args.Length)
				level = args[++i];
			else
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- [--prefs FILE] [--level NAME]");
				return 2;
			}
		}
		// The name is checked before Host or the screen is touched, so a bad --level exits with 2
		// and nothing is set up.
		if(level != null && Levels.IndexOf(level) < 0)
		{
			Console.Error.WriteLine("unknown level " + level + " (levels: " + Levels.Names + ")");
			return 2;
		}
		Host.PrefsPath = prefs;
		Screen.width = 800;
		Screen.height = 480;
		PhonePlatform.Attach();
		var session = new Session(Console.Out);
		session.Start(level);
		string line;
		// Host.QuitRequested is checked before each read, so a quit stops the loop without
		// consuming further input.
		while(!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Text from '#' onward is dropped; a line that is blank afterwards is neither echoed
			// nor executed.
			int hash = line.IndexOf('#');
			if(hash >= 0)
				line = line.Substring(0, hash);
			line = line.Trim();
			if(line.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			session.Execute(line);
		}
		if(Host.QuitRequested)
			Console.WriteLine("application quit");
		return 0;
	}
}

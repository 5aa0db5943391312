using System;
using System.IO;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: loads the saved game, boots the splash scene and plays the commands read from
	/// standard input. The save is written back when the game quits or the input ends.
	/// </summary>
	public static class Program
	{
		public static int Main (string[] args)
		{
			string prefs = "save.prefs.json";
			for (int i = 0; i + 1 < args.Length; i++)
				if (args[i] == "--prefs") prefs = args[i + 1];
			PlayerPrefs.Load (Path.GetFullPath (prefs));
			Engine.Report ("host", "save file " + PlayerPrefs.FilePath + "; " + Commands.Help);
			Scenes.Boot ();
			bool echo = Console.IsInputRedirected;
			string line;
			while ((line = Console.ReadLine ()) != null) {
				if (echo) Console.WriteLine ("> " + line);
				if (!Commands.Execute (line)) break;
			}
			PlayerPrefs.Save ();
			Engine.Report ("host", "saved " + PlayerPrefs.FilePath);
			return 0;
		}
	}
}

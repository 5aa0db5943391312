using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A game session as the host runs it: the save (given keys or a fresh one), the splash scene,
	/// typed commands, and what the game reported on its output.
	/// </summary>
	public class Play
	{
		readonly StringWriter output = new StringWriter ();

		public Play (params (string key, object value)[] save)
		{
			PlayerPrefs.FilePath = null;
			PlayerPrefs.DeleteAll ();
			// A new start: the race set-up that the last session left is gone too.
			foreach (var f in typeof (MissionManager).GetFields ()) f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			foreach (var (key, value) in save) Set (key, value);
			UnityEngine.Random.InitState (7);
			Engine.Output = output;
			Scenes.Boot ();
		}

		/// <summary>A returning player past the tutorial and the assistant, owning the given cars.</summary>
		public static Play Returning (int coins = 0, int gold = 0, params int[] cars)
		{
			var save = new (string, object)[] { ("isFirstRun", 0), ("isAssistantAppeared", 1), ("Coins", coins), ("Gold", gold) }
				.Concat ((cars.Length == 0 ? new[] { 0 } : cars).Select (c => ("Car_" + Host.Data.CarNames[c] + "_isPurchased", (object)1)))
				.ToArray ();
			var play = new Play (save);
			play.Do ("wait 2.1", "tap Update", "wait 0.2");
			return play;
		}

		/// <summary>Starts the game again on the same save, up to the Garage.</summary>
		public void Restart ()
		{
			Scenes.Boot ();
			Do ("wait 2.1", "tap Update", "wait 0.2");
		}

		/// <summary>From the main menu to the start of a street race against the given rival score.</summary>
		public void StreetRace (int rivalScore = 11)
		{
			PlayerPrefs.SetInt ("StreetRaceScore", rivalScore);
			Do ("tap RaceButton", "wait 0.1", "tap StreetRaceButton", "wait 0.2");
		}

		public static void Set (string key, object value)
		{
			if (value is int i) PlayerPrefs.SetInt (key, i);
			else if (value is float f) PlayerPrefs.SetFloat (key, f);
			else PlayerPrefs.SetString (key, (string)value);
		}

		/// <summary>Runs the commands and returns what they printed.</summary>
		public string Do (params string[] lines)
		{
			int from = output.GetStringBuilder ().Length;
			foreach (var line in lines) Commands.Execute (line);
			return output.ToString ().Substring (from);
		}

		/// <summary>
		/// Drives the race as a good player does: the pedal holds the needle in the shift band at the
		/// launch, then each shift is tapped once the needle is back in the band (perfect) or at
		/// once (early).
		/// </summary>
		public void Drive (int shifts = 4, bool perfect = true)
		{
			Do ("wait 1", "press GasPedal", "wait 1.9");
			var meter = Get<MeterScript> ();
			for (int i = 0; i < shifts; i++) {
				Do ("wait 0.6");
				while (perfect && meter.GasFill.fillAmount < 0.7f) Do ("wait 0.04");
				Do ("tap ShiftButton");
			}
		}

		/// <summary>Lets the game run until the condition holds (or the seconds are up).</summary>
		public void WaitFor (Func<bool> condition, float seconds = 60)
		{
			for (float t = 0; t < seconds && !condition (); t += 0.1f) Do ("wait 0.1");
		}

		public string Output => output.ToString ();
		public string Scene => Engine.LoadedLevelName;

		public static T Get<T> () where T : Component =>
			Engine.AllObjects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null)
			?? Engine.AllObjects.Select (g => g.GetComponent<T> ()).First (c => c != null);

		public static GameObject Find (string name) => Engine.AllObjects.First (g => g.name == name);
		public static bool Shown (string name) => GameObject.Find (name) != null;
		public static string Text (string name) => (GameObject.Find (name) ?? Find (name)).GetComponent<UILabel> ().text;
	}
}

/*
 * Tests the Most Wanted criminal file: drawing a new file, availability timers, busts, redrawing a
 * file after it expires, and the notifications scheduled along the way. Dates are stored as
 * DateTime.ToBinary strings, the same form the asserts read back. The last test also runs
 * Program.Main on a save file in the temp folder to check quitting.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MostWantedTests
	{
		static string When (DateTime time) => time.ToBinary ().ToString ();
		/// <summary>
		/// Joins the names of whichever of the four state children are shown for a criminal's card,
		/// so a card in exactly one state gives a single name.
		/// </summary>
		static string Card (int criminal) => string.Join (",", new[] { "MyChasenow", "MyTimer", "MyBusted", "MyNotAvailable" }.Where (p => Play.Shown ("Criminal_" + criminal + "/" + p)));
		/// <summary>
		/// Counts pending Android notifications whose message contains the given text.
		/// </summary>
		static int Pending (string message) => SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.Pending.Count (n => n.Message.Contains (message));

		static Play MostWanted (params (string, object)[] save)
		{
			// The extra save keys are appended after the three base keys, and the menu is then
			// opened at Most Wanted.
			var play = new Play (new (string, object)[] { ("isFirstRun", 0), ("isAssistantAppeared", 1), ("Car_Sparrow_isPurchased", 1) }.Concat (save).ToArray ());
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap RaceButton", "tap MostWantedButton", "wait 0.3");
			return play;
		}

		[Fact]
		public void ANewFileHasThreeDistinctCriminalsWithTheFirstAvailable ()
		{
			var play = MostWanted ();
			Assert.Equal ("MyChasenow", Card (1));
			Assert.Equal ("MyNotAvailable", Card (2));
			Assert.Equal ("MyNotAvailable", Card (3));
			var faces = Enumerable.Range (1, 3).Select (i => GameObject.Find ("Criminal_" + i + "/myAvtar").GetComponent<UISprite> ().spriteName).ToArray ();
			Assert.Equal (3, faces.Distinct ().Count ());
			// A new file runs for about a day, so its timer starts at 23:59.
			Assert.StartsWith ("23:59:", Play.Text ("Criminalfiletimer_label"));

			// Fighting a criminal that is not available keeps the Garage scene. Criminal 1's fight
			// button starts a MostWanted race as the cop against Hornet.
			play.Do ("call Criminal_2.FightCriminal");
			Assert.Equal ("Garage", play.Scene);
			play.Do ("tap Criminal_1/MyChasenow/FightButton", "wait 0.1");
			Assert.Equal (Scenes.Race, play.Scene);
			Assert.Equal ("MostWanted", MissionManager.RaceType);
			Assert.True (CarActivator.isCop);
			Assert.True (Play.Shown ("Cop_1"));
			Assert.True (Play.Shown ("Rival_Hornet"));
		}

		[Fact]
		public void ABustStartsTheNextCriminalsTimerAndItsNotification ()
		{
			var play = MostWanted ();
			play.Do ("tap Criminal_1/MyChasenow/FightButton", "wait 0.1");
			play.Drive ();
			play.WaitFor (() => Play.Shown ("GameStats"));
			Assert.True (MissionManager.isRaceWon);
			play.Do ("tap ContinueButton", "wait 0.5");
			// Winning busts criminal 1 and moves the current id to 2, whose card then shows a
			// timer just under three hours.
			Assert.Equal (1, PlayerPrefs.GetInt ("1_isCriminalBusted"));
			Assert.Equal (2, PlayerPrefs.GetInt ("CurrentCriminalId"));
			play.Do ("tap MostWantedButton", "wait 1.5");
			Assert.Equal ("MyBusted", Card (1));
			Assert.Equal ("MyTimer", Card (2));
			Assert.StartsWith ("02:59:", Play.Text ("Criminal_2/MyTimer/myTimerLabel"));
			Assert.Equal ("MyNotAvailable", Card (3));
			var reminder = SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.Pending.Single (n => n.Id == 0);
			// Reminder 0 is due 10700 to 10800 seconds ahead, just under the 3 hours (10800 s) on
			// the timer.
			Assert.InRange (reminder.Time, 10700, 10800);
		}

		[Fact]
		public void AFileFromAPastDayIsDrawnAgainWithEveryCriminalReset ()
		{
			var yesterday = DateTime.Now.AddDays (-1);
			var play = MostWanted (("CriminalFileDate", When (yesterday)), ("CriminalFileEndDate", When (yesterday.AddDays (1))),
				("random1_criminal", 1), ("random2_criminal", 2), ("random3_criminal", 3), ("CurrentCriminalId", 3),
				("1_isCriminalBusted", 1), ("1_CriminalBustedTime", When (yesterday)), ("2_isCriminalBusted", 1), ("2_CriminalBustedTime", When (yesterday)));
			// A file dated yesterday is redrawn: its date becomes today, the id returns to 1,
			// busts are cleared and a "file is available" notification is queued.
			Assert.Equal (DateTime.Now.Date, DateTime.FromBinary (long.Parse (PlayerPrefs.GetString ("CriminalFileDate"))).Date);
			Assert.Equal (1, PlayerPrefs.GetInt ("CurrentCriminalId"));
			Assert.Equal (0, PlayerPrefs.GetInt ("1_isCriminalBusted"));
			Assert.Equal (0, PlayerPrefs.GetInt ("2_isCriminalBusted"));
			Assert.Equal ("MyChasenow", Card (1));
			Assert.Equal ("MyNotAvailable", Card (2));
			Assert.True (Pending ("file is available") > 0);

			var running = MostWanted (("CriminalFileDate", When (DateTime.Now)), ("CriminalFileEndDate", When (DateTime.Now.AddDays (1))),
				("random1_criminal", 1), ("random2_criminal", 2), ("random3_criminal", 3), ("CurrentCriminalId", 2),
				("1_isCriminalBusted", 1), ("1_CriminalBustedTime", When (DateTime.Now.AddHours (-1))));
			var file = Play.Get<OponentsManager> ();
			// Moving the running file's end into the past while the menu is open causes a redraw
			// on the next visit, with no errors logged.
			file.FileStartDate = yesterday;
			file.FileEndDate = DateTime.Now.AddSeconds (-1);
			Assert.DoesNotContain ("[error]", running.Do ("wait 1.5", "call MenuManager.BackButton", "tap RaceButton", "tap MostWantedButton", "wait 0.3"));
			Assert.Equal (1, PlayerPrefs.GetInt ("CurrentCriminalId"));
			Assert.Equal ("MyChasenow", Card (1));
			Assert.Equal ("MyNotAvailable", Card (2));
		}

		[Fact]
		public void ACriminalWhoseTimerRanOutBecomesAvailable ()
		{
			// Criminal 2's available time passed an hour ago, so within two seconds it becomes
			// chaseable and its timer flag is cleared.
			var play = MostWanted (("CurrentCriminalId", 2), ("1_isCriminalBusted", 1), ("1_CriminalBustedTime", When (DateTime.Now.AddHours (-4))),
				("2_isCriminalBusted", 0), ("2_CriminalAvailable", 0), ("2_isCriminalTimer", 1), ("2_CriminalAvailableTime", When (DateTime.Now.AddHours (-1))));
			play.Do ("wait 2");
			Assert.Equal ("MyBusted", Card (1));
			Assert.Equal ("MyChasenow", Card (2));
			Assert.Equal (1, PlayerPrefs.GetInt ("2_CriminalAvailable"));
			Assert.Equal (0, PlayerPrefs.GetInt ("2_isCriminalTimer"));
			Assert.DoesNotContain ("[error]", play.Output);
		}

		[Fact]
		public void QuittingAsksFirstThenSchedulesRemindersCountsTheGameAndKeepsTheSave ()
		{
			var play = Play.Returning (coins: 321);
			// Back on the main menu asks before quitting, and "No" closes the popup without
			// requesting a quit.
			play.Do ("call MenuManager.BackButton");
			Assert.True (Play.Shown ("QuitGamePopUp"));
			play.Do ("tap QuitNoButton");
			Assert.False (Play.Shown ("QuitGamePopUp"));
			Assert.False (Engine.QuitRequested);

			// The second phase saves to a temp file and runs Program.Main with commands piped into
			// standard input.
			string save = Path.Combine (Path.GetTempPath (), "quit-test.prefs.json");
			PlayerPrefs.FilePath = save;
			PlayerPrefs.Save ();
			var output = new StringWriter ();
			Engine.Output = output;
			Console.SetIn (new StringReader ("wait 2.1\ntap Update\nwait 0.2\ncall MenuManager.BackButton\ntap QuitYesButton\nshow\n"));
			Program.Main (new[] { "--prefs", save });
			// After quitting, the trailing "show" prints no Garage listing, and one of each
			// reminder is scheduled.
			Assert.Contains ("[app] quit", output.ToString ());
			Assert.DoesNotContain ("== Garage", output.ToString ());
			Assert.Equal (1, Pending ("waiting for you"));
			Assert.Equal (1, Pending ("New Criminal File"));

			PlayerPrefs.DeleteAll ();
			PlayerPrefs.Load (save);
			// Reloading the file shows the game count raised to 2 and the coins kept at 321.
			Assert.Equal (2, PlayerPrefs.GetInt ("GameCount"));
			Assert.Equal (321, PlayerPrefs.GetInt ("Coins"));
			File.Delete (save);
		}
	}
}

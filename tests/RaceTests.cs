/*
 * Races driven by timed commands check the drag mechanics and their outcomes. These are the pedal
 * launch and its grading, shift grading by the needle, the needle falling once released, nitro,
 * and pause. They also cover the win and loss screens, season best times with their gold, and the
 * summary saved on Continue. Tutorial sessions start from an empty save through the tutorial
 * button, while street and boss races start from Play.Returning. Game time advances only through
 * wait commands, so every check sits at a fixed point in race time.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceTests
	{
		/// <summary>
		/// Boots an empty save to the Garage and taps the tutorial button, leaving the session in
		/// the race scene before the launch.
		/// </summary>
		static Play Tutorial ()
		{
			var play = new Play ();
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap PlayTutorialButton", "wait 0.2");
			return play;
		}

		[Fact]
		public void TheLaunchStartsBothCarsAndTheTimerAndGradesTheStart ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			// Counting the first wait, the meter is triggered but not launched at 2.7 seconds and
			// has launched by 3.0. The held pedal grades the start as perfect and starts both cars
			// and the timer.
			play.Do ("wait 1", "press GasPedal", "wait 1.7");
			Assert.False (meter.launched);
			Assert.False (Play.Get<FF_DragCarController> ().move);
			Assert.True (meter.isTriggered);
			play.Do ("wait 0.3");
			Assert.True (meter.launched);
			Assert.True (MissionManager.isPerfectStart);
			Assert.True (Play.Get<FF_DragCarController> ().move);
			Assert.True (Play.Get<FF_DragAIController> ().move);
			Assert.True (Play.Get<RaceTimer> ().start);
			Assert.Equal (0, MissionManager.perfectShifts);

			// With no pedal the launch still comes by 3.1 seconds, but the start is not graded
			// perfect.
			var late = Tutorial ();
			late.Do ("wait 3.1");
			Assert.True (Play.Get<MeterScript> ().launched);
			Assert.False (MissionManager.isPerfectStart);
		}

		[Fact]
		public void ShiftsAreGradedEarlyPerfectOrLateByTheNeedle ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			var car = Play.Get<FF_DragCarController> ();
			// A shift 0.3 seconds after Drive's 1.9 comes too soon: gear 1 goes to 2 with
			// Early_multiplier and no perfect shift counted.
			play.Do ("wait 1", "press GasPedal", "wait 1.9", "wait 0.3", "tap ShiftButton");
			Assert.Equal (2, car.currentgear);
			Assert.Equal (car.Early_multiplier, car.RMP_Multiplier);
			Assert.Equal (0, MissionManager.perfectShifts);

			while (meter.GasFill.fillAmount < 0.7f) play.Do ("wait 0.04");
			// Waiting in 0.04-second steps until the fill reaches 0.7 makes this shift perfect and
			// counts it.
			play.Do ("tap ShiftButton");
			Assert.Equal (car.Perfect_multiplier, car.RMP_Multiplier);
			Assert.Equal (1, MissionManager.perfectShifts);

			while (meter.GasFill.fillAmount <= meter.PerfectMax) play.Do ("wait 0.04");
			// Waiting until the fill passes PerfectMax makes the third shift late, ending in gear
			// 4 with late_multiplier and the count still 1.
			play.Do ("tap ShiftButton");
			Assert.Equal (4, car.currentgear);
			Assert.Equal (car.late_multiplier, car.RMP_Multiplier);
			Assert.Equal (1, MissionManager.perfectShifts);
		}

		[Fact]
		public void AShiftBeforeTheLaunchIsNotGraded ()
		{
			// A shift tapped before the pedal and the launch leaves gear 0, and the launch alone
			// later sets gear 1.
			var play = Tutorial ();
			play.Do ("wait 1", "tap ShiftButton");
			Assert.Equal (0, Play.Get<FF_DragCarController> ().currentgear);
			play.Do ("wait 2.5");
			Assert.Equal (1, Play.Get<FF_DragCarController> ().currentgear);
		}

		[Fact]
		public void ANeedleLeftAloneFallsBackToTheFloor ()
		{
			var play = Tutorial ();
			var meter = Play.Get<MeterScript> ();
			// The fill is noted after one second of pedal. Releasing lowers it and clears
			// isTriggered, and two more seconds bring it to 0.26 or below.
			play.Do ("wait 1", "press GasPedal", "wait 1");
			float revved = meter.GasFill.fillAmount;
			play.Do ("release GasPedal", "wait 0.5");
			Assert.True (meter.GasFill.fillAmount < revved);
			Assert.False (meter.isTriggered);
			play.Do ("wait 2");
			Assert.True (meter.GasFill.fillAmount <= 0.26f);
		}

		[Fact]
		public void AStreetRaceDrivenWellIsWonAndItsTimesSaved ()
		{
			var play = Play.Returning ();
			play.StreetRace ();
			Assert.Equal (Scenes.Race, play.Scene);
			play.Drive ();
			// The win sprite comes before GameStats, while the AI car is still under FinishZ plus
			// 100.
			play.WaitFor (() => Play.Shown ("WinSprite"));
			Assert.False (Play.Shown ("GameStats"));
			Assert.True (MissionManager.isRaceWon);
			Assert.True (Play.Get<FF_DragAIController> ().transform.position.z < Scenes.FinishZ + 100);
			// The race time string is saved as the last run time under Car+Sparrow_LastRunTime and
			// as the season best string, with the integer best above 5000.
			Assert.Equal (MissionManager.RaceTime, PlayerPrefs.GetString ("Car+Sparrow_LastRunTime"));
			Assert.Equal (MissionManager.RaceTime, PlayerPrefs.GetString ("Season_1_BesttimeString"));
			Assert.True (PlayerPrefs.GetInt ("Season_1_Besttime") > 5000);
			// Four more seconds play the win clip and show GameStats, with no error line printed.
			play.Do ("wait 4");
			Assert.Contains ("plays WinClip", play.Output);
			Assert.True (Play.Shown ("GameStats"));
			Assert.DoesNotContain ("[error]", play.Output);
		}

		[Fact]
		public void ARaceNotShiftedIsLostWithRetryAndOnlyTheStartPaid ()
		{
			var play = Play.Returning ();
			play.StreetRace ();
			play.Drive (shifts: 0);
			var timer = Play.Get<RaceTimer> ();
			play.WaitFor (() => !timer.start);
			// The time saved is the time at the line, not where the HUD went away before it.
			Assert.InRange (Time.time - timer.starttime - timer.timecount, 0, 0.2f);
			// The loss screen shows EnemyWin and pays only the 30 of the start. It saves the last
			// run time but leaves the season best at 0.
			play.Do ("wait 5");
			Assert.True (Play.Shown ("LoseSprite"));
			Assert.False (MissionManager.isRaceWon);
			Assert.Contains ("plays LoseClip", play.Output);
			Assert.Equal (30, MissionManager.OverallScore);
			Assert.True (Play.Shown ("EnemyWin"));
			Assert.Equal (MissionManager.RaceTime, PlayerPrefs.GetString ("Car+Sparrow_LastRunTime"));
			Assert.Equal (0, PlayerPrefs.GetInt ("Season_1_Besttime"));
			// Retry reloads Miami_Drag, whose meter starts unlaunched again.
			var log = play.Do ("tap RetryButton", "wait 0.1");
			Assert.Contains ("[scene] Miami_Drag", log);
			Assert.False (Play.Get<MeterScript> ().launched);
		}

		[Theory]
		[InlineData (999999, true, false)]
		[InlineData (1000, false, false)]
		[InlineData (999999, true, true)]
		public void ABetterTimeBeatsTheSeasonBestAndPaysGold (int best, bool beaten, bool goldRace)
		{
			var play = Play.Returning ();
			// Written after boot: 999999 is expected to be beaten and 1000 not.
			PlayerPrefs.SetInt ("Season_1_Besttime", best);
			if (goldRace) {
				// Boss 2 pays a gold race's gold on top of the best time's.
				PlayerPrefs.SetInt ("Level_1_CurrentOponent", 2);
				// Restart boots again on the changed save before the boss race.
				play.Restart ();
				play.Do ("tap RaceButton", "tap BossRaceButton", "tap FightButton", "wait 0.1");
			} else play.StreetRace ();
			play.Drive ();
			play.Do ("wait 16");
			Assert.Equal (beaten, PlayerPrefs.GetInt ("Season_1_Besttime") < best);
			// Expected gold is 3 for a beaten best plus 1 for a gold race, so the three rows
			// expect 3, 0 and 4.
			int gold = (beaten ? 3 : 0) + (goldRace ? 1 : 0);
			Assert.Equal ("" + gold, Play.Text ("GoldReward"));
			Assert.Equal (gold, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (beaten, Play.Find ("BestTimeObject").activeSelf);
			// BestTimeObject stays active when the best was beaten, yet isBestTime is false by
			// this point.
			Assert.False (MissionManager.isBestTime);
		}

		[Fact]
		public void NitroBoostsTheCarOnceAndRunsOut ()
		{
			var play = Tutorial ();
			play.Do ("wait 1", "press GasPedal", "wait 2");
			var car = Play.Get<FF_DragCarController> ();
			// A second NOS tap 0.1 seconds later does not play the sound again, and both the car's
			// NosValue and the meter's NosMultiplier rise above 1.
			var log = play.Do ("tap NosButton", "wait 0.1", "tap NosButton");
			Assert.Single (System.Text.RegularExpressions.Regex.Matches (log, "plays once NosAudio"));
			Assert.True (car.NosValue > 1);
			Assert.True (Play.Get<MeterScript> ().NosMultiplier > 1);
			// After four seconds the button is gone and both values are back to 1. The meter is
			// found here by its PlayerMeter name.
			play.Do ("wait 4");
			Assert.False (Play.Shown ("NosButton"));
			Assert.Equal (1, car.NosValue);
			Assert.Equal (1, Play.Find ("PlayerMeter").GetComponent<MeterScript> ().NosMultiplier);
		}

		[Fact]
		public void PauseFreezesTheRaceAndMainMenuAsksFirst ()
		{
			var play = Play.Returning ();
			play.StreetRace ();
			play.Do ("wait 4");
			// Pausing sets timeScale to 0, pauses audio and prints an ad line, and the car must
			// not move during the next 2 seconds.
			var log = play.Do ("tap PauseButton");
			Assert.Equal (0, Time.timeScale);
			Assert.True (AudioListener.pause);
			Assert.Contains ("[ad]", log);
			float z = Play.Get<FF_DragCarController> ().transform.position.z;
			play.Do ("wait 2");
			Assert.Equal (z, Play.Get<FF_DragCarController> ().transform.position.z);
			play.Do ("tap ResumeButton", "wait 0.5");
			Assert.Equal (1, Time.timeScale);
			Assert.False (AudioListener.pause);
			Assert.True (Play.Get<FF_DragCarController> ().transform.position.z > z);

			// Main menu from pause first shows Prompt. No keeps the paused race, while Yes goes to
			// the Garage with time scale and audio restored.
			play.Do ("tap PauseButton", "tap MainMenuButton");
			Assert.True (Play.Shown ("Prompt"));
			play.Do ("tap NoButton");
			Assert.True (Play.Shown ("PauseMenu"));
			Assert.Equal (Scenes.Race, play.Scene);
			play.Do ("tap MainMenuButton", "tap YesButton", "wait 0.1");
			Assert.Equal ("Garage", play.Scene);
			Assert.Equal (1, Time.timeScale);
			Assert.False (AudioListener.pause);
		}

		[Fact]
		public void TheSummaryCountsUpTheRewardsAndContinueSavesThem ()
		{
			var play = Play.Returning (coins: 100, gold: 2);
			play.StreetRace ();
			play.Drive ();
			play.WaitFor (() => Play.Shown ("GameStats"));
			// The overall score is vinyl reward plus race reward plus 15 for each of four perfect
			// shifts plus 30 for the start, so the PerfectShift label later reads 60.
			int score = MissionManager.VinylReward + MissionManager.RaceReward + 4 * 15 + 30;
			Assert.Equal (score, MissionManager.OverallScore);
			Assert.False (Play.Shown ("RetryButton"));
			// After the 40-second wait the labels hold their final values, and no Retry button is
			// offered after a win.
			play.Do ("wait 40");
			Assert.Equal ("" + MissionManager.RaceReward, Play.Text ("RaceReward"));
			Assert.Equal ("60", Play.Text ("PerfectShift"));
			Assert.Equal ("30", Play.Text ("PerfectStart"));
			Assert.Equal ("" + score, Play.Text ("OverallReward"));
			Assert.Equal (MissionManager.RaceTime, Play.Text ("RaceTime"));
			Assert.Equal ("Sparrow", Play.Text ("PlayerCarName"));

			play.Do ("tap ContinueButton");
			// Continue adds the score to the 100 starting coins, keeps gold at 2, and saves
			// DistanceTravel as 0.8046 along with the street race played flag.
			Assert.Equal (100 + score, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (0.8046f, PlayerPrefs.GetFloat ("DistanceTravel"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isStreetRacePlayed"));
			// After 0.2 seconds the Garage opens on the race menu, with the coin label matching
			// the saved total.
			play.Do ("wait 0.2");
			Assert.Equal ("Garage", play.Scene);
			Assert.True (Play.Shown ("RaceMenu"));
			Assert.Equal ("" + (100 + score), Play.Text ("CoinsLabel"));
		}
	}
}

/*
 * Checks the first start from an empty save. Boot passes through Loader to the Garage, showing the
 * tutorial panel, sound flags on and menu music. The tests then cover the tutorial race won or
 * lost. A win clears isFirstRun, gives Sparrow and shows the assistant until its button is tapped.
 * A loss keeps isFirstRun and sets isFirstRunFailed with the Failed panel.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void AFreshSaveReachesTheGarageWithTheTutorialPanel ()
		{
			var play = new Play ();
			var log = play.Do ("wait 2.1", "tap Update", "wait 0.2");
			Assert.Equal ("Garage", play.Scene);
			Assert.Contains ("[scene] Loader", log);
			Assert.True (Play.Shown ("FirstTime"));
			Assert.True (Play.Shown ("Menu_Cam"));
			Assert.False (Play.Shown ("MainMenu"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isFX"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isMusic"));
			Assert.Contains ("[sound] Music plays MenuMusic", log);
			Assert.DoesNotContain ("[error]", play.Output);
		}

		[Fact]
		public void TheTutorialWonGivesTheFirstCarThroughTheAssistant ()
		{
			var play = new Play ();
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap PlayTutorialButton", "wait 0.2");
			Assert.Equal (Scenes.Race, play.Scene);
			play.Drive ();
			// Twelve seconds after the drive are enough for the won tutorial to end and return to
			// the Garage.
			play.Do ("wait 12");
			Assert.Equal ("Garage", play.Scene);
			Assert.Equal (0, PlayerPrefs.GetInt ("isFirstRun"));
			Assert.True (Play.Shown ("Assistant_1st_Menu"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Car_Sparrow_isPurchased"));
			play.Do ("wait 3", "tap ToGarageButton");
			Assert.Equal (1, PlayerPrefs.GetInt ("isAssistantAppeared"));
			Assert.False (Play.Shown ("Assistant_1st_Menu"));
			Assert.Equal ("Sparrow", Play.Text ("CarName_Label"));
			Assert.DoesNotContain ("[error]", play.Output);
		}

		[Fact]
		public void TheTutorialLostIsMarkedFailedAndOfferedAgain ()
		{
			var play = new Play ();
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap PlayTutorialButton", "wait 0.2");
			play.Drive (shifts: 0);
			// Forty seconds let the unshifted tutorial end and return to the Garage.
			play.Do ("wait 40");
			Assert.Equal ("Garage", play.Scene);
			Assert.Equal (1, PlayerPrefs.GetInt ("isFirstRunFailed"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isFirstRun"));
			Assert.True (Play.Shown ("Failed"));
		}
	}
}

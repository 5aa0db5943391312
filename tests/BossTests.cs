/*
 * Drives the game through the Play harness to check each season's MyBossSpecifications. One test
 * checks that boss progress saved in PlayerPrefs is read back into the season objects. The other
 * checks how the difficulty level follows the gap between the rival's level and the player's car
 * score.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BossTests
	{
		[Fact]
		public void ASeasonReadsTheProgressThatContinueSaves ()
		{
			// Only season 2 keys are seeded, so season 1 is expected to stay at opponent 0 and
			// unfinished.
			var play = new Play (("isFirstRun", 0), ("isAssistantAppeared", 1), ("Level_2_CurrentOponent", 3),
				("isLevel_2_Boss_0_Beated", 1), ("isLevel_2_Boss_2_Beated", 1), ("isLevel_2_finished", 1));
			play.Do ("wait 2.1", "tap Update", "wait 0.2");
			var season2 = Play.Find ("Season_2").GetComponent<MyBossSpecifications> ();
			Assert.Equal (3, season2.CurrentOponent);
			Assert.True (season2.isFinished);
			// Bosses 0 and 2 were saved as beaten, so only indexes 0 and 2 of the first four are
			// true.
			Assert.Equal (new[] { true, false, true, false }, season2.OponenetsBeat[..4]);
			var season1 = Play.Find ("Season_1").GetComponent<MyBossSpecifications> ();
			Assert.Equal (0, season1.CurrentOponent);
			Assert.False (season1.isFinished);
		}

		/// <summary>
		/// Each row sets the car score against a rival level of 12. A gap of 0 gives hardness 0.
		/// Gaps of 1 and 10 (scores 11 and 2) give 1. Gaps of 11 and 20 (scores 1 and -8) give 2. A
		/// gap of 21 (score -9) gives 3 and is the only row that sets isUpgradeReq.
		/// </summary>
		[Theory]
		[InlineData (12, 0, false)]
		[InlineData (11, 1, false)]
		[InlineData (2, 1, false)]
		[InlineData (1, 2, false)]
		[InlineData (-8, 2, false)]
		[InlineData (-9, 3, true)]
		public void DifficultyFollowsHowFarTheCarIsBelowTheRide (int carScore, int hardness, bool upgrade)
		{
			// Season 1's second rival rides at level 12.
			Play.Returning ();
			var season1 = Play.Find ("Season_1").GetComponent<MyBossSpecifications> ();
			season1.CurrentOponent = 1;
			Play.Get<CarsManager> ().C_CarScore = carScore;
			Assert.Equal (hardness, season1.DifficulityLevelCalculation ());
			Assert.Equal (upgrade, season1.isUpgradeReq);
		}
	}
}

/*
 * Drives the race menu of the Garage scene through typed commands and checks the results. It
 * covers stepping through seasons, setting up street and ranking races, the boss ladder with its
 * upgrade request, and the gold-priced quick boost. Each test builds a save with the local
 * Returning helper, then checks PlayerPrefs keys, shown objects, label text and the static
 * MissionManager fields. A new Play clears both the prefs and those static fields, so the extra
 * sessions some tests create each start clean.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RaceMenuTests
	{
		/// <summary>
		/// Resolved again on each access through Play.Get, which takes the first component of the
		/// type on an active object, or else one on any object.
		/// </summary>
		static RaceMenuBehaviour Races => Play.Get<RaceMenuBehaviour> ();
		static CarsManager Cars => Play.Get<CarsManager> ();

		/// <summary>
		/// Starts a session past the tutorial and the assistant that owns Sparrow, with the given
		/// keys written after these defaults, then boots to the Garage. Play writes the pairs in
		/// order, so a later pair for the same key overrides a default.
		/// </summary>
		static Play Returning (params (string, object)[] save)
		{
			var play = new Play (System.Linq.Enumerable.ToArray (System.Linq.Enumerable.Concat (
				new (string, object)[] { ("isFirstRun", 0), ("isAssistantAppeared", 1), ("Car_Sparrow_isPurchased", 1) }, save)));
			play.Do ("wait 2.1", "tap Update", "wait 0.2");
			return play;
		}

		[Fact]
		public void SeasonsStepBothWaysShowingTheirLockAndFinishedState ()
		{
			// With season 2 current and season 1 finished, season 2 opens unlocked with its race
			// button collider on.
			var play = Returning (("CurrentLevel", 2), ("isLevel_1_finished", 1));
			play.Do ("tap RaceButton");
			Assert.Equal ("2", Play.Text ("RaceMenu/season"));
			Assert.True (Play.Shown ("UnlockedContent"));
			Assert.True (Play.Find ("Racebutton").GetComponent<BoxCollider> ().enabled);
			// Stepping back reaches the finished season 1, whose race collider is off, and a
			// second step wraps round to the locked season 5.
			play.Do ("call RaceMenuBehaviour.PrevLevel");
			Assert.Equal (1, Races.Sele_Season);
			Assert.False (Play.Find ("Racebutton").GetComponent<BoxCollider> ().enabled);
			Assert.True (Play.Shown ("DisabledButton"));
			play.Do ("call RaceMenuBehaviour.PrevLevel");
			Assert.Equal (5, Races.Sele_Season);
			Assert.False (Play.Shown ("UnlockedContent"));
			Assert.True (Play.Shown ("Level_5_LockDescription"));
			// Three steps forward go 5, 1, 2, 3, so NextLevel wraps as well, and the lock
			// description shown follows the selection.
			play.Do ("call RaceMenuBehaviour.NextLevel", "call RaceMenuBehaviour.NextLevel", "call RaceMenuBehaviour.NextLevel");
			Assert.Equal (3, Races.Sele_Season);
			Assert.True (Play.Shown ("Level_3_LockDescription"));
			Assert.False (Play.Shown ("Level_5_LockDescription"));
		}

		[Fact]
		public void AStreetRaceIsSetUpForACarOfTheSeasonOnly ()
		{
			// The save owns Falcon besides Sparrow and selects car id 5, and the street race is
			// refused: the change-car popup names season 1 and the scene stays Garage.
			var play = Returning (("Car_Falcon_isPurchased", 1), ("Player_C_CarID", 5), ("StreetRaceScore", 15));
			play.Do ("tap RaceButton", "tap StreetRaceButton");
			Assert.True (Play.Shown ("ChangeCarPopUp"));
			Assert.Equal ("1", Play.Text ("Season_Label"));
			Assert.Equal ("Garage", play.Scene);

			// Stepping back one car in the garage and selecting it lets the same street race
			// start.
			play.Do ("tap GoToGarageButton", "call GarageMenu.PrevCar", "tap SelectCarButton", "tap MyCarButton");
			play.Do ("call MenuManager.BackButton", "tap RaceButton", "tap StreetRaceButton", "wait 0.1");
			Assert.Equal (Scenes.Race, play.Scene);
			Assert.Equal ("StreetRace", MissionManager.RaceType);
			Assert.Equal (0, MissionManager.PlayerIndex);
			// The rival index falls in 0 to 4 and its name comes from the same Host.Data.CarNames
			// table. Its score is the StreetRaceScore from the save (15), and the reward is
			// checked against 1625.
			Assert.InRange (MissionManager.EnemyIndex, 0, 4);
			Assert.Equal (Host.Data.CarNames[MissionManager.EnemyIndex], MissionManager.EnemyCarName);
			Assert.Equal (15, MissionManager.EnemyCarScore);
			Assert.Equal (1625, MissionManager.RaceReward);
			Assert.True (Play.Shown ("Rival_" + MissionManager.EnemyCarName));
		}

		[Fact]
		public void TheGarageOpenedFromABossRaceGoesBackToIt ()
		{
			var play = Returning (("Car_Falcon_isPurchased", 1), ("Player_C_CarID", 5));
			// Opening the garage from the boss race's request and pressing back must show the boss
			// race menu again, with the menu index set to atBossRaceMenu.
			play.Do ("tap RaceButton", "tap BossRaceButton", "wait 0.2", "tap FightButton", "tap GoToGarageButton");
			Assert.True (Play.Shown ("GarageMenuChild"));
			play.Do ("call MenuManager.BackButton");
			Assert.False (Play.Shown ("GarageMenuChild"));
			Assert.True (Play.Shown ("BossRaceMenu"));
			Assert.Equal (MenuIndex.atBossRaceMenu, Play.Get<MenuManager> ().currentmenuindex);
		}

		[Fact]
		public void ARankingRaceRacesTheRivalItNamesAndAWinLowersTheRank ()
		{
			var play = Returning ();
			play.Do ("tap RaceButton");
			// PlayRankingRace is called directly ten times to sample the rival choice. After each
			// draw, the enemy index and name must point at the same CarsManager.cars_specs entry.
			for (int i = 0; i < 10; i++) {
				Races.PlayRankingRace ();
				Assert.Equal (Cars.cars_specs[MissionManager.EnemyIndex].myName, MissionManager.EnemyCarName);
			}
			play.Do ("tap RankingRaceButton", "wait 0.1");
			Assert.Equal ("RankingRace", MissionManager.RaceType);
			Assert.True (Play.Shown ("Rival_" + MissionManager.EnemyCarName));
			play.Drive ();
			play.WaitFor (() => Play.Shown ("GameStats"));
			Assert.True (MissionManager.isRaceWon);
			play.Do ("tap ContinueButton");
			// From a save with no ranking key, one win is expected to leave
			// Season_1_RankingRaceLevel at 23 and to mark the ranking race as played.
			Assert.Equal (23, PlayerPrefs.GetInt ("Season_1_RankingRaceLevel"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isRankingtRacePlayed"));
		}

		[Fact]
		public void ABossFarAboveTheCarAsksForAnUpgradeFirst ()
		{
			// Boss 6 of season 1 is expected to be Ghost at ride level 32 with the level-3 hurdle,
			// and Fight opens the upgrade request while the scene stays Garage.
			var play = Returning (("Level_1_CurrentOponent", 6));
			play.Do ("tap RaceButton", "tap BossRaceButton");
			Assert.Equal ("Ghost", Play.Text ("OponentName"));
			Assert.Equal ("32", Play.Text ("RideLevel"));
			Assert.True (Play.Shown ("_3_lvl_hurdle"));
			play.Do ("tap FightButton");
			Assert.True (Play.Shown ("UpgradeReqPopUp"));
			Assert.Equal ("Garage", play.Scene);

			// Upgrade opens the car upgrade menu under the atUpg_frm_Race index, and Back from
			// there returns to the boss race menu.
			play.Do ("tap UpgradeCarButton");
			Assert.True (Play.Shown ("CarUpgradeMenu"));
			Assert.Equal (MenuIndex.atUpg_frm_Race, Play.Get<MenuManager> ().currentmenuindex);
			play.Do ("call MenuManager.BackButton");
			Assert.True (Play.Shown ("BossRaceMenu"));

			// Declining the request closes it, and the next Fight starts the boss race with
			// MissionManager.isWin left false.
			play.Do ("tap FightButton", "tap UpgradeReqPopUp/NoThanksButton");
			Assert.False (Play.Shown ("UpgradeReqPopUp"));
			play.Do ("tap FightButton", "wait 0.1");
			Assert.Equal (Scenes.Race, play.Scene);
			Assert.Equal ("BossRace", MissionManager.RaceType);
			Assert.False (MissionManager.isWin);
			Assert.True (Play.Shown ("Rival_Hornet"));

			// Fresh sessions on the same save try the other routes: RaceAnyway from the request,
			// and the sub-menu methods called directly. There PlayStreetRace sets the sub-menu's
			// own isWin, but NoThanks then PlayBossRace still leave MissionManager.isWin false and
			// hide Menues.
			var anyway = Returning (("Level_1_CurrentOponent", 6));
			anyway.Do ("tap RaceButton", "tap BossRaceButton", "tap FightButton", "tap RaceAnywayButton", "wait 0.1");
			Assert.Equal (Scenes.Race, anyway.Scene);
			Assert.False (MissionManager.isWin);

			var declined = Returning (("Level_1_CurrentOponent", 6));
			declined.Do ("tap RaceButton", "tap BossRaceButton", "call BossRaceSubMenuBehaviour.PlayStreetRace");
			Assert.True (Play.Get<BossRaceSubMenuBehaviour> ().isWin);
			declined.Do ("call BossRaceSubMenuBehaviour.NoThanks", "call BossRaceSubMenuBehaviour.PlayBossRace");
			Assert.False (MissionManager.isWin);
			Assert.False (Play.Shown ("Menues"));

			// Boss 0 shows the level-0 hurdle and stage pointer, and its Fight races with
			// MissionManager.isWin set.
			var near = Returning (("Level_1_CurrentOponent", 0));
			near.Do ("tap RaceButton", "tap BossRaceButton");
			Assert.True (Play.Shown ("_0_lvl_hurdle"));
			Assert.True (Play.Shown ("Stage_Pointer_0"));
			near.Do ("tap FightButton", "wait 0.1");
			Assert.True (MissionManager.isWin);
		}

		[Theory]
		[InlineData (0, false)]
		[InlineData (9, true)]
		public void BeatingABossMovesTheLadderAndTheTenthFinishesTheSeason (int opponent, bool last)
		{
			// Car_SparrowScore is raised to 60 in the save before the boss at the given ladder
			// index is raced and driven.
			var play = Returning (("Level_1_CurrentOponent", opponent), ("Car_SparrowScore", 60));
			play.Do ("tap RaceButton", "tap BossRaceButton", "tap FightButton", "wait 0.1");
			play.Drive ();
			play.WaitFor (() => Play.Shown ("GameStats"));
			Assert.True (MissionManager.isRaceWon);
			play.Do ("tap ContinueButton", "wait 0.2");
			// The beaten boss is flagged. Opponent 0 moves the ladder to 1. Beating index 9, the
			// tenth, keeps the index at 9, finishes season 1, makes season 2 current and unlocks
			// Season_2.
			Assert.Equal (1, PlayerPrefs.GetInt ("isLevel_1_Boss_" + opponent + "_Beated"));
			Assert.Equal (last ? 9 : opponent + 1, PlayerPrefs.GetInt ("Level_1_CurrentOponent"));
			Assert.Equal (last ? 1 : 0, PlayerPrefs.GetInt ("isLevel_1_finished"));
			Assert.Equal (last ? 2 : 1, PlayerPrefs.GetInt ("CurrentLevel"));
			Assert.Equal ((last ? 2 : 1).ToString (), Play.Text ("RaceMenu/season"));
			Assert.Equal (!last, Play.Find ("Season_2").GetComponent<MyBossSpecifications> ().isAmLocked);
			// Reopening the boss menu shows Ace II after the last boss, or the completed-stage
			// marker for any other beaten boss.
			play.Do ("tap BossRaceButton");
			if (last) Assert.Equal ("Ace II", Play.Text ("OponentName"));
			else Assert.True (Play.Shown ("Stage_Completed_" + opponent));
		}

		[Fact]
		public void AQuickBoostCostsGoldAndIsUsedByBossRaces ()
		{
			// The three-race boost is expected to cost 3 gold: 5 becomes 2, and P_PowerBonus holds
			// 3 races.
			var play = Returning (("Gold", 5));
			play.Do ("tap RaceButton", "tap QuickBoostButton", "tap Boost_3_Races");
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (3, PlayerPrefs.GetInt ("P_PowerBonus"));
			Assert.False (Play.Shown ("QuickBoostPopUp"));
			play.Do ("tap QuickBoostButton");
			Assert.True (Play.Shown ("PowerAlreadyActivatedPopUp"));
			Assert.Equal ("3", Play.Text ("Racesleft"));
			// With the boost active, the button shows the already-activated popup, and pressing
			// Fight on a boss race uses one race, dropping P_PowerBonus from 3 to 2.
			play.Do ("tap CloseButton", "tap BossRaceButton", "tap FightButton");
			Assert.Equal (2, PlayerPrefs.GetInt ("P_PowerBonus"));

			// With 2 gold, below the 3-gold price, the purchase is refused. The out-of-coins popup
			// replaces the boost popup, gold and bonus stay unchanged, and its back button brings
			// the boost popup back.
			var poor = Returning (("Gold", 2));
			poor.Do ("tap RaceButton", "tap QuickBoostButton", "tap Boost_3_Races");
			Assert.True (Play.Shown ("OutOfCOinsPopUp"));
			Assert.False (Play.Shown ("QuickBoostPopUp"));
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (0, PlayerPrefs.GetInt ("P_PowerBonus"));
			poor.Do ("tap OutOfCoinsBackButton");
			Assert.True (Play.Shown ("QuickBoostPopUp"));
			Assert.False (Play.Shown ("OutOfCOinsPopUp"));
		}
	}
}

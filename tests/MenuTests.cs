/*
 * Covers menu behaviour: sound toggles, the local stats screen, the back button from each menu and
 * popup, video rewards, coin and gold exchanges, and ad pacing. Tests start a Play, run command
 * strings, and read PlayerPrefs, shown objects, label text, MenuManager's current index and log
 * tags such as "[sound]" and "[ad]".
 */
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		/// <summary>
		/// As an expression-bodied property it looks the manager up again on each use instead of
		/// caching it.
		/// </summary>
		static MenuManager Menu => Play.Get<MenuManager> ();

		[Fact]
		public void SoundSettingsToggleSaveAndSilenceTheGame ()
		{
			var play = Play.Returning ();
			// Both toggles save 0 and show the Off icons. With FX off, a tap logs no Click sound.
			var log = play.Do ("call MenuManager.FxTweak", "call MenuManager.MusicTweak");
			Assert.Contains ("Music stops MenuMusic", log);
			Assert.Equal (0, PlayerPrefs.GetInt ("isFX"));
			Assert.Equal (0, PlayerPrefs.GetInt ("isMusic"));
			Assert.True (Play.Shown ("SoundOff") && Play.Shown ("MusicOff"));
			Assert.DoesNotContain ("plays Click", play.Do ("tap CutomizeButton"));

			play.Restart ();
			Assert.False (Play.Get<AudioManager> ().isFX);
			// After a restart FX stays off, and no "[sound]" line appears after the last Splash
			// scene entry. In a street race the engine, finish line and car audio sources are
			// disabled.
			Assert.DoesNotContain ("[sound]", play.Output.Substring (play.Output.LastIndexOf ("[scene] Splash")));
			play.StreetRace ();
			Assert.False (Play.Find ("EngineAudio").GetComponent<AudioSource> ().enabled);
			Assert.False (Play.Find ("FinishLine").GetComponent<AudioSource> ().enabled);
			Assert.False (Play.Find ("Sparrow").GetComponent<AudioSource> ().enabled);

			// A fresh save has FX on. Two MusicTweak calls turn the music off and then back on.
			var loud = Play.Returning ();
			Assert.Contains ("Fx plays Click", loud.Do ("tap CutomizeButton"));
			Assert.True (Play.Shown ("SoundOn") || Play.Find ("SoundOn").activeSelf);
			loud.Do ("call MenuManager.MusicTweak");
			Assert.Contains ("Music plays MenuMusic", loud.Do ("call MenuManager.MusicTweak"));
		}

		[Fact]
		public void LocalStatsShowTheSavedRecords ()
		{
			var play = new Play (("isFirstRun", 0), ("isAssistantAppeared", 1), ("Car_Sparrow_isPurchased", 1), ("Car_Hornet_isPurchased", 1),
				("Coins", 640), ("Gold", 7), ("DistanceTravel", 1.6092f), ("Season_1_BesttimeString", "00:09:03"),
				("Car+Sparrow_LastRunTime", "00:10:01"), ("CurrentLevel", 2));
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "call MenuManager.ShowLocalStats");
			Assert.True (Play.Shown ("LocalStatMenu"));
			Assert.False (Play.Shown ("MainMenu"));
			Assert.Equal ("640", Play.Text ("Coins_Label"));
			Assert.Equal ("7", Play.Text ("Gold_Label"));
			Assert.Equal ("1.6092", Play.Text ("TotalDistance_Label"));
			Assert.Equal ("00:09:03", Play.Text ("Season_1_besttime"));
			Assert.Equal ("00:10:01", Play.Text ("SelectedCarBestTime"));
			Assert.Equal ("2", Play.Text ("CollectedCars_label"));
			Assert.Equal ("II", Play.Text ("SeasonLabel"));
			Assert.True (Play.Shown ("ssn_2_Label"));
			Assert.False (Play.Shown ("ssn_2_NA"));
			Assert.True (Play.Shown ("ssn_1_NA"));
			play.Do ("call MenuManager.BackButton");
			Assert.True (Play.Shown ("MainMenu"));
		}

		/// <summary>
		/// Each row gives the commands that open a menu, joined by '|', the object expected to show
		/// after Back, and the index MenuManager should then hold.
		/// </summary>
		[Theory]
		[InlineData ("tap RaceButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap MyCarButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap UpgradeButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap PurchaseCarButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap CutomizeButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap RaceButton|tap QuickBoostButton", "RaceMenu", MenuIndex.atRaceMenu)]
		[InlineData ("tap RaceButton|tap BossRaceButton", "RaceSubMenu", MenuIndex.atRaceMenu)]
		[InlineData ("tap RaceButton|tap MostWantedButton", "MainMenu", MenuIndex.atMainMenu)]
		[InlineData ("tap RaceButton|call RaceMenuBehaviour.ShowMostwantedCriminal", "MostWantedMenu", MenuIndex.atRaceSubMenu)]
		[InlineData ("tap RaceButton|call RaceMenuBehaviour.StreetRacePressed", "RaceMenu", MenuIndex.atRaceMenu)]
		[InlineData ("tap MyCarButton|tap CustomizeButton", "GarageMenuChild", MenuIndex.atGarageMenu)]
		[InlineData ("tap CutomizeButton|call CarCustomizeMenu._ToGarage", "CarCustomizeMenu", MenuIndex.atCustomizeMenu)]
		[InlineData ("tap CutomizeButton|call CarCustomizeMenu._ToCarDealer", "CarCustomizeMenu", MenuIndex.atCustomizeMenu)]
		[InlineData ("call MenuManager.ShowLocalStats", "MainMenu", MenuIndex.atMainMenu)]
		public void TheBackButtonLeavesEachMenuForItsParent (string open, string parent, MenuIndex index)
		{
			var play = Play.Returning ();
			play.Do (open.Split ('|'));
			var opened = Menu.currentmenuindex;
			play.Do ("call MenuManager.BackButton");
			// On failure the message names the index that was open and the listing from
			// Commands.Show.
			Assert.True (Play.Shown (parent), opened + " went back to " + Commands.Show ());
			Assert.Equal (index, Menu.currentmenuindex);
		}

		[Fact]
		public void PopupBackButtonsReopenWhatThePopupCameFrom ()
		{
			var play = Play.Returning (gold: 1);
			// One gold cannot buy the pro car one step before Sparrow. Back from the popup returns
			// to the showcase.
			play.Do ("call MenuManager.ShowCarDealer", "call PurchaseCarMenu.PrevCar", "tap Pro_PurchaseButton", "tap OutOfCoinsBackButton");
			Assert.False (Play.Shown ("OutOfCOinsPopUp"));
			Assert.True (Play.Shown ("CarShowCaseMenu"));

			play = Play.Returning (gold: 1);
			// The no-coins popup reached from quick boost has its own index, so Back returns to
			// quick boost rather than to the race menu.
			play.Do ("tap RaceButton", "tap QuickBoostButton", "tap Boost_6_Races");
			Assert.Equal (MenuIndex.atNoCoins_frm_Quickboost, Menu.currentmenuindex);
			play.Do ("call MenuManager.BackButton");
			Assert.True (Play.Shown ("QuickBoostPopUp"));
			Assert.False (Play.Shown ("OutOfCOinsPopUp"));
			Assert.Equal (MenuIndex.atQuickBoost, Menu.currentmenuindex);

			// The video popup reached through free coins goes back to the race menu.
			play.Do ("tap Boost_6_Races", "tap FreeCoinsButton", "tap BackButton");
			Assert.True (Play.Shown ("RaceMenu"));
			Assert.False (Play.Shown ("VideoAddViewPopUp"));
			Assert.Equal (MenuIndex.atRaceMenu, Menu.currentmenuindex);
		}

		[Fact]
		public void AWatchedVideoPaysCoinsOrGoldAfterFiveGames ()
		{
			var play = Play.Returning (coins: 10, gold: 1);
			// With the game count below five, the gold reward is disabled and GoldCollected is
			// shown, so tapping it leaves gold at 1.
			play.Do ("tap FreeRewardButton");
			Assert.True (Play.Shown ("VideoAddViewPopUp"));
			Assert.False (Play.Shown ("Menues"));
			Assert.False (Play.Find ("GoldRewardButton").GetComponent<UIButton> ().isEnabled);
			Assert.True (Play.Shown ("GoldCollected"));
			play.Do ("tap GoldRewardButton");
			Assert.Equal (1, PlayerPrefs.GetInt ("Gold"));
			var log = play.Do ("tap SilverRewardButton");
			Assert.Contains ("Unity Ads rewardedVideo", log);
			int paid = PlayerPrefs.GetInt ("Coins") - 10;
			// The silver reward pays a random 225 to 249 coins. It is shown in CoinLabel and later
			// added to the main menu's CoinsLabel.
			Assert.InRange (paid, 225, 249);
			Assert.Equal ("" + paid, Play.Text ("CoinLabel"));
			Assert.True (Play.Shown ("SilverIcon"));
			play.Do ("tap OkButton", "tap BackButton");
			Assert.True (Play.Shown ("MainMenu"));
			Assert.Equal ("" + (10 + paid), Play.Text ("CoinsLabel"));

			var regular = Play.Returning (gold: 1);
			// A game count of 5 enables the gold reward: it pays 1 gold (1 → 2) and resets the
			// count to 1.
			PlayerPrefs.SetInt ("GameCount", 5);
			regular.Do ("tap FreeRewardButton");
			Assert.True (Play.Shown ("GoldNotCollected"));
			regular.Do ("tap GoldRewardButton");
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (1, PlayerPrefs.GetInt ("GameCount"));
			Assert.True (Play.Shown ("GoldIcon"));
			Assert.Equal ("1", Play.Text ("CoinLabel"));
			// The video's result comes when it closes, after the count is reset: gold is not offered again.
			Assert.Contains ("doesn't take touches now", regular.Do ("tap OkButton", "tap GoldRewardButton"));
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
		}

		[Fact]
		public void CoinsExchangeBothWaysOnlyWithEnoughToPay ()
		{
			var play = Play.Returning (coins: 3500, gold: 6);
			// Gold_5 trades 5 gold for 3000 coins: 6 → 1 gold and 3500 → 6500 coins. The second
			// attempt with 1 gold shows the warning.
			play.Do ("tap FreeRewardButton", "tap GoldExchangeButton", "wait 0.2", "tap Gold_5");
			Assert.Equal (1, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (6500, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal ("3000", Play.Text ("Coins"));
			play.Do ("tap OkButton", "tap Gold_5");
			Assert.True (Play.Shown ("OutofCoinsWarning"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Gold"));

			// Silver_6000 trades 6000 coins for 5 gold: 6500 → 500 coins and 1 → 6 gold.
			// Silver_14000 is unaffordable, so gold stays 6.
			play.Do ("tap BackButton", "wait 0.2", "tap SilverExchangeButton", "wait 0.2", "tap Silver_6000");
			Assert.Equal (6, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (500, PlayerPrefs.GetInt ("Coins"));
			Assert.True (Play.Shown ("SilverExchangeMenu/CoinsCollectedPopUP/Gold"));
			play.Do ("tap OkButton", "tap Silver_14000");
			Assert.True (Play.Shown ("SilverExchangeMenu/OutofCoinsWarning"));
			Assert.Equal (6, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal ("6", Play.Text ("GoldCoinsLabel"));
		}

		[Fact]
		public void InterstitialsShowWhenLoadedAndAlternateWithUnityAds ()
		{
			var play = new Play ();
			// A fresh Play shows an AdMob interstitial at start. Once isAdMobAd is false, three
			// ShowAd calls alternate Unity, AdMob, Unity.
			Assert.Contains ("[ad] AdMob interstitial shown", play.Output);
			var ads = Play.Get<AddManager> ();
			Assert.True (ads.IsInterstisialsAdReady);
			Assert.True (ads.CheckAdvertisment ());
			AddManager.isAdMobAd = false;
			var log = play.Do ("call AddManager.ShowAd", "call AddManager.ShowAd", "call AddManager.ShowAd");
			Assert.Equal (new[] { "Unity Ads video", "AdMob interstitial", "Unity Ads video" },
				Regex.Matches (log, @"\[ad\] (Unity Ads video|AdMob interstitial)").Select (m => m.Groups[1].Value));
		}

		/// <summary>
		/// If isToShowAd is unset or "Yes", the finish shows an ad and stores "No". If it is "No",
		/// no ad is shown and "Yes" is stored.
		/// </summary>
		[Theory]
		[InlineData (null, true, "No")]
		[InlineData ("Yes", true, "No")]
		[InlineData ("No", false, "Yes")]
		public void EveryOtherFinishShowsAnAd (string before, bool ad, string after)
		{
			var play = Play.Returning ();
			if (before != null) PlayerPrefs.SetString ("isToShowAd", before);
			play.StreetRace ();
			play.Drive ();
			play.WaitFor (() => Play.Shown ("WinSprite"));
			var log = play.Do ("wait 2");
			Assert.Equal (ad, log.Contains ("[ad]"));
			Assert.Equal (after, PlayerPrefs.GetString ("isToShowAd"));
		}
	}
}

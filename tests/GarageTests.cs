/*
 * Exercises the garage, car dealer, customize, upgrade and legacy purchase menus. Each test seeds
 * a save through Play.Returning or new Play, drives taps and direct menu calls, and then checks
 * PlayerPrefs keys, label text and the specs held by CarsManager. Costs are checked by tracing
 * balances before and after each purchase. Play.Restart reloads from the save, to show which
 * changes persist and which were only previews.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GarageTests
	{
		/// <summary>
		/// Returns the spec at index i of CarsManager.cars_specs. The assertions below use these
		/// indexes as the saved car ids, such as 0 for Sparrow and 7 for Cobra.
		/// </summary>
		static CarSpecs Car (int i) => Play.Get<CarsManager> ().cars_specs[i];

		[Fact]
		public void TheGarageBrowsesOnlyOwnedCarsAndSelectsOne ()
		{
			// Owning cars 0, 2 and 7 makes NextCar skip unowned cars: Sparrow, then Comet, then
			// Cobra, then back to Sparrow.
			var play = Play.Returning (cars: new[] { 0, 2, 7 });
			play.Do ("tap MyCarButton");
			Assert.Equal ("Sparrow", Play.Text ("CarName_Label"));
			Assert.True (Play.Shown ("Car_Sparrow"));
			play.Do ("call GarageMenu.NextCar");
			Assert.Equal ("Comet", Play.Text ("CarName_Label"));
			play.Do ("call GarageMenu.NextCar");
			Assert.Equal ("Cobra", Play.Text ("CarName_Label"));
			Assert.True (Play.Shown ("Car_Cobra"));
			Assert.Equal (Kit.Palette[Car (7).CarColorID], Car (7).mymaterial.color);
			// Cobra is shown in its palette colour with decal power 0.
			Assert.Equal (0, Car (7).mymaterial.GetFloat ("_decalPower"));
			play.Do ("call GarageMenu.NextCar");
			Assert.Equal ("Sparrow", Play.Text ("CarName_Label"));
			// PrevCar from Sparrow wraps back to Cobra. Selecting it saves id 7 and shows its
			// score of 38.
			play.Do ("call GarageMenu.PrevCar", "tap SelectCarButton");
			Assert.Equal (7, PlayerPrefs.GetInt ("Player_C_CarID"));
			Assert.Equal ("Cobra", Play.Text ("PlayerCarNameLabel"));
			Assert.Equal ("38", Play.Text ("PlayerCarScoreLabel"));
			Assert.True (Play.Shown ("SelectedCarButton"));

			// With only the default car owned, NextCar and PrevCar both stay on Sparrow.
			var alone = Play.Returning ();
			alone.Do ("call MenuManager.ShowGarage", "call GarageMenu.NextCar", "call GarageMenu.PrevCar");
			Assert.Equal ("Sparrow", Play.Text ("CarName_Label"));
		}

		[Fact]
		public void TheDealerSellsForCoinsOrGoldAndRefusesAShortBalance ()
		{
			var play = Play.Returning (coins: 1500, gold: 12);
			play.Do ("tap PurchaseCarButton");
			Assert.Equal ("Sparrow", Play.Text ("CarName_Label"));
			Assert.True (Play.Shown ("Car_Sparrow"));
			// Car 1 is bought for coins: 1500 − 1100 = 400. The saved balance and the label are
			// both checked.
			play.Do ("call PurchaseCarMenu.NextCar", "tap PurchaseButton");
			Assert.True (Car (1).isPurchased);
			Assert.Equal (400, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal ("400", Play.Text ("CoinsLabel"));

			// Two steps back from car 1 wrap past Sparrow to Legend Pro, which the assertions
			// treat as index 24.
			play.Do ("call PurchaseCarMenu.PrevCar", "call PurchaseCarMenu.PrevCar");
			Assert.Equal ("Legend Pro", Play.Text ("CarName_Label"));
			// Legend Pro costs more than the 12 gold held, so the popup shows and neither the car
			// nor the gold changes.
			play.Do ("tap Pro_PurchaseButton");
			Assert.True (Play.Shown ("OutOfCOinsPopUp"));
			Assert.False (Car (24).isPurchased);
			Assert.Equal (12, PlayerPrefs.GetInt ("Gold"));

			play.Do ("tap OutOfCoinsBackButton");
			// Five steps forward from Legend Pro reach Stallion Pro, which costs 10 gold (12 → 2).
			// Coins stay at 400.
			for (int i = 0; i < 5; i++) play.Do ("call PurchaseCarMenu.NextCar");
			Assert.Equal ("Stallion Pro", Play.Text ("CarName_Label"));
			play.Do ("tap Pro_PurchaseButton");
			Assert.Equal (2, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (400, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Car_Stallion Pro_isPurchased"));
			play.Do ("call MenuManager.ShowCarDealer");
			// Legend Pro sits one step before Sparrow, so four steps from Sparrow land on the car
			// that was five steps from Legend Pro: the Stallion Pro just bought. Selecting it
			// saves id 4.
			for (int i = 0; i < 4; i++) play.Do ("call PurchaseCarMenu.NextCar");
			play.Do ("tap SelectCarButton");
			Assert.Equal (4, PlayerPrefs.GetInt ("Player_C_CarID"));
		}

		[Fact]
		public void TheDealerOffersNoSelectOnAnUnownedCar ()
		{
			// With cars 0 and 1 owned, the second step reaches an unowned car. It has no select or
			// selected button, so tapping the name fails and the saved id stays 0.
			var play = Play.Returning (cars: new[] { 0, 1 });
			play.Do ("tap PurchaseCarButton", "call PurchaseCarMenu.NextCar");
			Assert.True (Play.Shown ("SelectCarButton"));
			play.Do ("call PurchaseCarMenu.NextCar");
			Assert.False (Play.Shown ("SelectCarButton"));
			Assert.False (Play.Shown ("SelectedCarButton"));
			Assert.Contains ("nothing named SelectCarButton", play.Do ("tap SelectCarButton"));
			Assert.Equal (0, PlayerPrefs.GetInt ("Player_C_CarID"));
		}

		[Fact]
		public void CustomizingBuysAndAppliesDecalsAndBackKeepsOnlyTheApplied ()
		{
			var play = Play.Returning (coins: 1000, gold: 10);
			// The first vinyl costs 300 coins (1000 → 700), and applying it saves vinyl id 1.
			play.Do ("call MenuManager.ShowGarage", "tap CustomizeButton", "call CarCustomizeMenu.NextVinyl", "tap PurchaseButton", "tap ApplyButton");
			Assert.Equal (700, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (1, PlayerPrefs.GetInt ("Car_Sparrow_CurrentVinylID"));
			// Stepping the paint and vinyl colours changes the material straight away; the paint
			// is no longer palette entry 0.
			play.Do ("call CarCustomizeMenu.Next_CarColor", "call CarCustomizeMenu.Next_VinylColor");
			var material = Car (0).mymaterial;
			var paint = material.color;
			var decal = material.GetColor ("_DecalColor");
			Assert.NotEqual (Kit.Palette[0], paint);

			// Two more steps reach a vinyl sold for gold: 10 → 7, with coins untouched.
			play.Do ("call CarCustomizeMenu.NextVinyl", "call CarCustomizeMenu.NextVinyl", "tap PurchaseButton");
			Assert.Equal (7, PlayerPrefs.GetInt ("Gold"));
			Assert.Equal (700, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (1, PlayerPrefs.GetInt ("isCarSparrow_3_VinylPurchased"));
			// Vinyl_4 and a step back in paint colour are previewed but not applied.
			play.Do ("call CarCustomizeMenu.NextVinyl", "call CarCustomizeMenu.Prev_CarColor");
			Assert.Equal ("Vinyl_4", material.GetTexture ("_DecalTex").name);

			// Back drops the Vinyl_4 preview and restores Vinyl_3, decal power 1 and the decal
			// colour, while the saved vinyl id stays 1.
			play.Do ("call MenuManager.BackButton");
			Assert.True (Play.Shown ("GarageMenuChild"));
			Assert.Equal ("Vinyl_3", material.GetTexture ("_DecalTex").name);
			Assert.Equal (1, PlayerPrefs.GetInt ("Car_Sparrow_CurrentVinylID"));
			Assert.Equal (1, material.GetFloat ("_decalPower"));
			Assert.Equal (decal, material.GetColor ("_DecalColor"));
			// The saved paint id is one less than the index of the colour read earlier, because
			// Prev_CarColor moved one step back afterwards. For example, a paint at index 4 saves
			// 3.
			Assert.Equal (System.Array.IndexOf (Kit.Palette, paint) - 1, PlayerPrefs.GetInt ("Car_Sparrow_ColourId"));
			Assert.Equal (System.Array.IndexOf (Kit.Palette, decal), PlayerPrefs.GetInt ("CarSparrow_Vinyl_1_ColourID"));

			// Applying a vinyl after two more steps is expected to still leave Vinyl_3 on the car
			// after a restart.
			play.Do ("tap CustomizeButton", "call CarCustomizeMenu.NextVinyl", "call CarCustomizeMenu.NextVinyl", "tap ApplyButton");
			play.Restart ();
			play.Do ("tap CutomizeButton", "call MenuManager.BackButton");
			Assert.Equal ("Vinyl_3", Car (0).mymaterial.GetTexture ("_DecalTex").name);

			// 100 coins cannot pay the 300 for the first vinyl: the popup shows, and the coins and
			// purchase flag are unchanged.
			var poor = Play.Returning (coins: 100);
			poor.Do ("tap CutomizeButton", "call CarCustomizeMenu.NextVinyl", "tap PurchaseButton");
			Assert.True (Play.Shown ("OutOfCOinsPopUp"));
			Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal (0, PlayerPrefs.GetInt ("isCarSparrow_1_VinylPurchased"));
		}

		[Fact]
		public void UpgradesRaiseStatsScoreAndStageUpToMaxFittedAndPersist ()
		{
			var play = Play.Returning (coins: 3000);
			// Three engine stages take 3000 → 600 coins, 2400 in total. After the third stage the
			// purchase button gives way to MaxFitted.
			play.Do ("tap UpgradeButton", "tap PurchaseButton", "tap PurchaseButton", "tap PurchaseButton");
			Assert.Equal (3, Car (0).Engine_Stage);
			Assert.True (Play.Shown ("MaxFittedButton"));
			Assert.False (Play.Shown ("PurchaseButton"));
			Assert.Equal (600, PlayerPrefs.GetInt ("Coins"));
			Assert.Equal ("50", Play.Text ("PlayerCarScoreLabel"));
			Assert.Equal ("230", Play.Text ("C_Power_Label"));
			// Grip drops 25 per engine stage: 105 − 3 × 25 = 30.
			Assert.Equal ("" + (105 - 3 * 25), Play.Text ("C_Grip_Label"));

			// Turbo stage 1 costs 500 (600 → 100). The next stage is unaffordable, so the stage
			// and the balance are unchanged.
			play.Do ("tap UpgradeSlot_Turbo", "tap PurchaseButton");
			Assert.Equal (1, Car (0).Turbo_Stage);
			Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));
			play.Do ("tap PurchaseButton");
			Assert.True (Play.Shown ("OutOfCOinsPopUp"));
			Assert.Equal (1, Car (0).Turbo_Stage);
			Assert.Equal (100, PlayerPrefs.GetInt ("Coins"));

			play.Restart ();
			Assert.Equal (3, Car (0).Engine_Stage);
			Assert.Equal (1, Car (0).Turbo_Stage);
			// After a restart the score is 50 plus the turbo's 9 plus a third of it: 50 + 9 + 9/3
			// = 62, using integer division. Power is 230 + 15 = 245.
			Assert.Equal (50 + 9 + 9 / 3, Car (0).C_Car_Score);
			Assert.Equal (230 + 15, Car (0).StockPower_Value);
		}

		[Fact]
		public void ABodyStageOverMaxedTiresIsFittedAndPaid ()
		{
			var play = Play.Returning (coins: 5000);
			// Tires are bought to stage 3 first. The first two body stages leave grip unchanged,
			// and the third completes without logging an error.
			play.Do ("tap UpgradeButton", "tap UpgradeSlot_Tire", "tap PurchaseButton", "tap PurchaseButton", "tap PurchaseButton");
			Assert.Equal (3, Car (0).Tire_Stage);
			int grip = Car (0).StockGrip_Value;
			var output = play.Do ("tap UpgradeSlot_Body", "tap PurchaseButton", "tap PurchaseButton");
			Assert.Equal (grip, Car (0).StockGrip_Value);
			output += play.Do ("tap PurchaseButton");
			Assert.DoesNotContain ("[error]", output);
			Assert.Equal (3, Car (0).Body_Stage);
			// The tire and body stages cost 1400 and 1800 in total, leaving 5000 − 1400 − 1800 =
			// 1800 coins.
			Assert.Equal (5000 - 1400 - 1800, PlayerPrefs.GetInt ("Coins"));
		}

		[Fact]
		public void TheGearboxSlotIsScoredByItsOwnUpgradeValue ()
		{
			var play = Play.Returning (coins: 1000);
			play.Do ("tap UpgradeButton", "tap UpgradeSlot_Gearbox");
			var menu = Play.Get<MyCarUpgradeMenu> ();
			// The preview score is 10 + GearUpgrade + GearUpgrade/2 + 12, using integer halving.
			// For example, a GearUpgrade of 8 gives 10 + 8 + 4 + 12 = 34. After purchase that
			// becomes the car's score, and the preview moves on to score + GearUpgrade.
			Assert.Equal ("" + (10 + menu.GearUpgrade + menu.GearUpgrade / 2 + 12), Play.Text ("Upgraded_Score_Label"));
			play.Do ("tap PurchaseButton");
			Assert.Equal (10 + menu.GearUpgrade + menu.GearUpgrade / 2 + 12, Car (0).C_Car_Score);
			Assert.Equal ("" + (Car (0).C_Car_Score + menu.GearUpgrade), Play.Text ("Upgraded_Score_Label"));
		}

		[Fact]
		public void TheLegacyPanelSellsForMoneyOrPointsAndKeepsItsColours ()
		{
			// The legacy panel uses its own Money and FPoints keys. ProRacer stays Locked with 30
			// points, while Roadster costs 3000 money (5000 → 2000).
			var play = new Play (("isFirstRun", 0), ("isAssistantAppeared", 1), ("Money", 5000), ("FPoints", 30));
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap Legacy_ProRacer/BuyButton", "tap Legacy_Roadster/BuyButton");
			Assert.Equal ("Locked", PlayerPrefs.GetString ("ProRacer"));
			Assert.Equal (30, PlayerPrefs.GetInt ("FPoints"));
			Assert.Equal ("Unlocked", PlayerPrefs.GetString ("Roadster"));
			Assert.Equal (2000, PlayerPrefs.GetInt ("Money"));

			var roadster = Play.Find ("Legacy_Roadster").GetComponent<CarLocked> ();
			// ChangeColor 3 sets the diffuse colour to palette entry 3, and SetStockColor puts
			// back the stock colour.
			play.Do ("call Legacy_Roadster.ChangeColor 3");
			Assert.Equal (Kit.Palette[3], roadster.Body.GetColor ("_DiffuseColor"));
			play.Do ("call Legacy_Roadster.SetStockColor");
			Assert.Equal (roadster.StockColor, roadster.Body.GetColor ("_DiffuseColor"));
			play.Do ("tap Legacy_Roadster/SelectButton");
			// Selecting Roadster saves index 1. Disabling and re-enabling HondaCivic, then
			// selecting it, saves 0.
			Assert.Equal (1, PlayerPrefs.GetInt ("SelectedIndex"));
			Assert.Equal ("Selected", Play.Text ("Legacy_Roadster/SelectLabel"));
			Play.Find ("Legacy_HondaCivic").SetActive (false);
			play.Do ("enable Legacy_HondaCivic", "tap Legacy_HondaCivic/SelectButton");
			Assert.Equal (0, PlayerPrefs.GetInt ("SelectedIndex"));

			// After a restart Roadster shows only its select button and keeps its stock colour.
			play.Restart ();
			Assert.False (Play.Shown ("Legacy_Roadster/BuyButton"));
			Assert.True (Play.Shown ("Legacy_Roadster/SelectButton"));
			Assert.Equal (roadster.StockColor, Play.Find ("Legacy_Roadster").GetComponent<CarLocked> ().Body.GetColor ("_DiffuseColor"));

			// The buy tap with 30 points fails. With 45 points it unlocks ProRacer and spends 40,
			// leaving 5.
			play.Do ("tap Legacy_ProRacer/BuyButton");
			PlayerPrefs.SetInt ("FPoints", 45);
			play.Do ("tap Legacy_ProRacer/BuyButton");
			Assert.Equal ("Unlocked", PlayerPrefs.GetString ("ProRacer"));
			Assert.Equal (5, PlayerPrefs.GetInt ("FPoints"));
		}
	}
}

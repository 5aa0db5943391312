/*
 * Builds the made-up scene data from index arithmetic alone. A car's index fixes its season (car /
 * 5 + 1) and its place k in that season, and every price, score and stat in CarSpecs grows with
 * those two numbers. Bosses builds each season's ten opponents the same way from their place n and
 * points them at that season's five cars through the shared CarNames list. The garage builder
 * calls Specs for each of the 25 cars and Bosses for each season.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The scene data, plain and made up: 25 cars (five a season), five boss seasons of ten
	/// opponents and three criminals.
	/// </summary>
	public static class Data
	{
		public const int Cars = 25;
		public const int Opponents = 10;
		public const int Vinyls = 5;

		public static readonly string[] CarNames = {
			"Sparrow", "Hornet", "Comet", "Badger", "Stallion Pro",
			"Falcon", "Raven", "Cobra", "Lynx", "Thunder Pro",
			"Adder", "Panther", "Phantom", "Storm", "Blaze Pro",
			"Titan", "Spectre", "Nova", "Fury", "Vortex Pro",
			"Apex", "Zenith", "Eclipse", "Inferno", "Legend Pro",
		};

		static readonly string[] Rivals = { "Ace", "Blade", "Coyote", "Dutch", "Echo", "Flint", "Ghost", "Hawk", "Iron", "Jinx" };
		static readonly string[] Jobs = { "Mechanic", "Courier", "Cab driver", "Street artist", "Boxer" };
		static readonly string[] Styles = { "Calm", "Reckless", "Steady", "Aggressive", "Cunning" };
		static readonly string[] Strengths = { "Launch", "Shifting", "Top speed", "Nitro", "Nerves" };

		/// <summary>
		/// Cars 0 to 4 are season 1 and cars 20 to 24 are season 5; the pros are indices 4, 9, 14,
		/// 19 and 24.
		/// </summary>
		public static int Season (int car) => car / 5 + 1;
		public static bool IsPro (int car) => car % 5 == 4;

		/// <summary>
		/// Stage 0 is the stock part, so its cost and its value are 0.
		/// </summary>
		public static int[] Stages (int a, int b, int c) => new[] { 0, a, b, c };

		/// <summary>Car i as its CarSpecs: the fifth car of each season is a pro (gold) car.</summary>
		public static void Specs (CarSpecs car, int i, CarsManager manager)
		{
			int s = Season (i), k = i % 5;
			car.carmanager = manager;
			car.CarName = car.myName = CarNames[i];
			car.carclass = s <= 2 ? CarSpecs.CarClass.D : s <= 4 ? CarSpecs.CarClass.E : CarSpecs.CarClass.F;
			car.CarLevel = s;
			car.mymaterial = new Material ("Body_" + CarNames[i]);
			car.isPro = IsPro (i);
			// Car 7 (season 2, k 2) costs 800 × 2 + 300 × 2 = 2200, scores 38, and has power 200,
			// weight 1280 and grip 114. Pro car 4 costs 10, and car 0 is free.
			car.Price = i == 0 ? 0 : IsPro (i) ? 10 * s : 800 * s + 300 * k;
			car.C_Car_Score = 20 * s - 10 + 4 * k;
			car.StockPower_Value = 100 + 40 * s + 10 * k;
			car.StockeWeight_Value = 1400 - 50 * s - 10 * k;
			car.StockGrip_Value = 100 + 5 * s + 2 * k;
			// Integer division gives 4 gears in seasons 1 and 2 and 5 gears in seasons 3 to 5.
			car.StockGear_Value = 4 + s / 3;
			car.StockColorID = i % 9;
			car.VinylsColorID = new int[Vinyls];
			car.myTextures = Enumerable.Range (0, Vinyls).Select (v => (Texture)new Texture2D (v == 0 ? "NoVinyl" : "Vinyl_" + v)).ToArray ();
			// Vinyl 0 is the bare body and starts owned at no cost; vinyls 3 and 4 are the pro
			// ones, priced 3 × s and 5 × s.
			car.isVinylPurchased = new[] { true, false, false, false, false };
			car.isProVinyl = new[] { false, false, false, true, true };
			car.VinylCost = new[] { 0, 300 * s, 500 * s, 3 * s, 5 * s };
			car.RewardMoney = new[] { 0, 50 * s, 80 * s, 120 * s, 150 * s };
			car.TireUpgrade_Cost = Stages (200 * s, 400 * s, 800 * s);
			// A fifth entry: a body stage over 30 reads the tire entry past the current stage, maxed tires too.
			car.TireUpgrade_Value = new[] { 0, 4, 6, 8, 10 };
			car.NitrousUpgrade_Cost = Stages (300 * s, 600 * s, 900 * s);
			car.NitrousUpgrade_Value = Stages (10, 15, 20);
			car.ExhaustUpgrade_Cost = Stages (250 * s, 500 * s, 750 * s);
			car.ExhaustUpgrade_Value = Stages (8, 12, 16);
			car.EngineUpgrade_Cost = Stages (400 * s, 800 * s, 1200 * s);
			car.EngineUpgrade_Value = Stages (20, 30, 40);
			car.GearUpgrade_Cost = Stages (350 * s, 700 * s, 1050 * s);
			car.GearUpgrade_Value = Stages (1, 1, 1);
			car.BodyUpgrade_Cost = Stages (300 * s, 600 * s, 900 * s);
			car.BodyUpgrade_Value = Stages (20, 25, 35);
			car.TurboUpgrade_Cost = Stages (500 * s, 1000 * s, 1500 * s);
			car.TurboUpgrade_Value = Stages (15, 20, 30);
		}

		/// <summary>Gear caps of car i: later seasons are faster.</summary>
		public static int[] GearSpeed (int i) => Enumerable.Range (0, 5).Select (g => 18 + 2 * Season (i) + 8 * g).ToArray ();

		/// <summary>Season s's boss ladder: ride levels rise by 4 from a little below the season's cars.</summary>
		public static void Bosses (MyBossSpecifications boss, int s, CarsManager cars)
		{
			var k = Enumerable.Range (0, Opponents).ToArray ();
			boss.myLevel = s;
			boss.carsmanager = cars;
			// Season 1 names stand alone. From season 2 on, a run of I's as long as the season
			// number is added, as in "Ace II".
			boss.OponentsName = k.Select (n => Rivals[n] + (s > 1 ? " " + new string ('I', s) : "")).ToArray ();
			// n % 5 repeats the season's five cars, so opponents n and n + 5 drive the same car.
			boss.CarsId = k.Select (n => 5 * (s - 1) + n % 5).ToArray ();
			boss.OponentsRideName = boss.CarsId.Select (c => CarNames[c]).ToArray ();
			// Season 1's levels are 8, 12, … 44, against car scores of 10 to 26 for its cars;
			// season 2's levels start at 28.
			boss.OponentRidelvl = k.Select (n => 20 * s - 12 + 4 * n).ToArray ();
			boss.OponentsAge = k.Select (n => 21 + 3 * n).ToArray ();
			boss.OponentsProfession = k.Select (n => Jobs[n % 5]).ToArray ();
			// Style and strength shift with the season, so the same rival gets a different pair
			// each season.
			boss.OponentsDriveStyle = k.Select (n => Styles[(n + s) % 5]).ToArray ();
			boss.OponentsStrenght = k.Select (n => Strengths[(n + 2 * s) % 5]).ToArray ();
			// Season 2's last opponent (n 9) pays 500 × 2 + 900 = 1900.
			boss.RaceReward = k.Select (n => 500 * s + 100 * n).ToArray ();
			boss.ChalangeStrings = boss.OponentsName.Select (n => "Beat " + n + " over the quarter mile").ToArray ();
			boss.OponentsID = k.Select (n => 1 + n % 5).ToArray ();
			boss.OponenetsBeat = new bool[Opponents];
		}
	}
}

/*
 * Builds the drag race scene out of the project's components through Kit's helpers. RaceScene
 * makes the cameras, two finish triggers, the HUD meters and buttons, one car per entry of
 * Data.Cars on each side plus five cop cars, the pause menu and the summary panel, then links them
 * by field assignment. Car and Chassis give every car its common parts, and PlayerCar, CopCar and
 * EnemyCar add each side's paint. Fill always runs after a component's own fields are set, so it
 * adds placeholders only for fields still null. Every car starts inactive, so MeterScript's lookup
 * by the Player and Enemy tags finds only the cars switched on later.
 */
using System.Linq;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The finish trigger sits at this z, and the camera trigger sits 60 units before it, at
		/// 1340.
		/// </summary>
		public const float FinishZ = 1400;

		/// <summary>
		/// The drag strip: every car of the game on each side (the activators turn on the raced
		/// ones), the meters and buttons of the race, the finish and the summary.
		/// </summary>
		static void RaceScene ()
		{
			// The main camera is a child of this pivot, and the pivot is also the CamTarget given
			// to the shift button's GearEffect.
			var pivot = Obj ("CamPivot", tag: "CamPivot");
			pivot.AddComponent<Animation> ();
			var mainCam = Obj ("Main Camera", pivot, tag: "MainCamera");
			mainCam.AddComponent<Camera> ();
			mainCam.AddComponent<AudioListener> ();
			var finishCam = Obj ("FinishCam", active: false);
			finishCam.AddComponent<Camera> ();
			var statsCam = Obj ("StatsCam", active: false);
			statsCam.AddComponent<Camera> ();
			statsCam.AddComponent<CamDisable> ().Cam = finishCam;
			var cinematics = Obj ("Cinematics");
			cinematics.AddComponent<Animation> ();

			var finish = Obj<FinishLine> ("FinishLine");
			finish.transform.position = new Vector3 (0, 0, FinishZ);
			var camTrigger = Obj<FinishLine> ("CamTrigger");
			camTrigger.transform.position = new Vector3 (0, 0, FinishZ - 60);
			// Both lines need trigger colliders; only CamTrigger is flagged as the camera trigger,
			// and the other one is the real finish.
			foreach (var line in new[] { finish, camTrigger }) line.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
			camTrigger.camTrigger = true;

			// The HUD: meters, pedal, shift, nitro, pause and timer.
			var hud = Obj ("HUD");
			var meter = Obj<MeterScript> ("PlayerMeter", hud);
			meter.GasFill = Obj<UISprite> ("PlayerGasFill", meter.gameObject);
			// 0.25 is the empty-bar floor that MeterScript keeps, and at that value its
			// falling-needle branch does nothing, so the needle starts at rest.
			meter.GasFill.fillAmount = 0.25f;
			meter.Needle = Obj ("PlayerNeedle", meter.gameObject).transform;
			var enemyMeter = Obj<EnemyMeterScript> ("EnemyMeter", hud);
			enemyMeter.GasFill = Obj<UISprite> ("EnemyGasFill", enemyMeter.gameObject);
			enemyMeter.GasFill.fillAmount = 0.25f;
			enemyMeter.Needle = Obj ("EnemyNeedle", enemyMeter.gameObject).transform;
			// The timer runs outside the HUD, which the camera trigger hides before the line.
			var timer = Obj<RaceTimer> ("RaceTimer");
			timer.myTimerLabel = Label ("TimerLabel", hud, "00:00:00");
			// MeterScript.Launch starts this timer when the countdown ends, so it must be set
			// before the race starts.
			meter.Timer = timer;
			var playerPos = Obj<UISprite> ("PlayerPosition", hud);
			var enemyPos = Obj<UISprite> ("EnemyPosition", hud);
			var pedal = Obj<GasPedal> ("GasPedal", hud);
			pedal.gameObject.AddComponent<BoxCollider> ();
			pedal.myMeter = meter;
			var shift = Obj<FF_ShiftGear> ("ShiftButton", hud);
			shift.gameObject.AddComponent<BoxCollider> ();
			shift.myMeter = meter;
			shift.shiftDelay = 0.5f;
			shift.MaxGears = 4;
			var shake = shift.gameObject.AddComponent<GearEffect> ();
			shake.CamTarget = pivot.transform;
			shake.anims = new[] { "CamShake" };
			var pause = Obj<PauseResume> ("PauseButton", hud);
			pause.gameObject.AddComponent<BoxCollider> ();
			pause.isPauseButton = true;

			var engine = Obj<FF_CarAudio> ("EngineAudio", tag: "EngineAudio");
			engine.EngineSource = Source (engine.gameObject, Clip ("Engine", 4));
			engine.idleClip = Clip ("EngineIdle", 2);
			engine.GasFill = meter.GasFill;
			engine.gameObject.AddComponent<IsPlay> ();

			// The cars: each side is its own root object, as FinishLine finds a rival by its root.
			var playerCars = Enumerable.Range (0, Data.Cars).Select (i => PlayerCar (i, finish, playerPos)).ToArray ();
			// There is one cop car per season, five in all, and they carry the Player tag so
			// MeterScript.Start can find whichever one is active as the player's
			// FF_DragCarController.
			var copCars = Enumerable.Range (0, 5).Select (i => CopCar (i, finish, playerPos)).ToArray ();
			var players = Obj<CarActivator> ("PlayerCars");
			players.Cars = playerCars.Select (c => c.gameObject).ToArray ();
			players.CopCars = copCars.Select (c => c.gameObject).ToArray ();
			players.Cinematics = cinematics;
			var enemies = Obj<CarActivator> ("EnemyCars");
			enemies.isAI = true;
			enemies.Cars = Enumerable.Range (0, Data.Cars).Select (i => EnemyCar (i, finish, enemyPos, enemyMeter).gameObject).ToArray ();

			var firstRun = Obj<FirstRun> ("FirstRun");
			// Index 13 needs Data.Cars to be at least 14; the first-run car reuses that car's body
			// material from its ScrollCarEnv.
			firstRun.Car = playerCars[13].gameObject;
			firstRun.CarMaterial = playerCars[13].GetComponent<ScrollCarEnv> ().CarBody;
			firstRun.CarColor = new Color (1, 0.5f, 0);
			firstRun.VinylColor = Color.black;
			firstRun.Vinyl = new Texture2D ("FirstRunVinyl");

			var nos = Obj<FF_NosButton> ("NosButton", hud);
			nos.gameObject.AddComponent<BoxCollider> ();
			nos.gameObject.AddComponent<Animation> ();
			Source (nos.gameObject);
			nos.gameObject.AddComponent<IsPlay> ();
			nos.myMeter = meter;
			nos.NeedleRotation = 0.0076f;
			nos.needleSpeed = 0.0025f;
			Fill (nos);

			var pauseMenu = Obj ("PauseMenu", active: false);
			var prompt = Obj ("Prompt", active: false);
			var resume = Obj<PauseResume> ("ResumeButton", pauseMenu);
			resume.gameObject.AddComponent<BoxCollider> ();
			Button ("MainMenuButton", pauseMenu, onClick: resume.MainMenu);
			Button ("YesButton", prompt, onClick: resume.Yes_MainMenu);
			Button ("NoButton", prompt, onClick: resume.No_MainMenu);
			// Both PauseResume components point at the same menu, prompt and HUD.
			foreach (var p in new[] { pause, resume }) {
				p.PauseMenu = pauseMenu;
				p.Prompt = prompt;
				p.Contents = new[] { hud };
			}

			// One summary panel serves both triggers, and its trophy list has one entry per player
			// car.
			var stats = GameStats (playerCars.Length);
			// The two triggers get the same wiring, but each gets its own FinishBackground child
			// and AudioSource.
			foreach (var line in new[] { finish, camTrigger }) {
				line.FinishCam = finishCam;
				line.myMeter = meter;
				line.EnemyMeter = enemyMeter;
				line.MeterSpeed = 120;
				line.UIContents = new[] { hud };
				line.PlayerFill = playerPos;
				line.EnemyFill = enemyPos;
				line.GameStats = stats;
				line.StatsCam = statsCam;
				line.Timer = timer;
				line.AdDelay = 1;
				line.PauseButton = pause.gameObject;
				line.FinishBackground = Obj ("FinishBackground", line.gameObject, false);
				Source (line.gameObject);
				Fill (line);
			}
			finish.gameObject.AddComponent<IsPlay> ();
		}

		static FF_DragCarController Car (string name, string tag, int i, FinishLine finish, UISprite position)
		{
			var car = Obj<FF_DragCarController> (name, active: false, tag: tag);
			car.transform.position = new Vector3 (-2, 0, 0);
			car.CarName = car.OldCarName = name;
			car.GearSpeed = Data.GearSpeed (i);
			// Top speed is the last gear's cap, so GearSpeed must not be empty, because Last
			// throws on an empty array.
			car.MaxSpeed = car.GearSpeed.Last ();
			car.MeterUp = 55;
			car.RMP_Multiplier = 4;
			car.BrakePower = 12;
			car.Nos_Multiplier = new[] { 1, 2.2f, 2.6f, 3 };
			car.FinisObj = finish.transform;
			car.PosFill = position;
			(car.Wheeles, car.Anim) = Chassis (car.gameObject, "PlayerCar", "Body_" + name);
			// Two nitro flames, created inactive by Many's default.
			car.NosEffect = Many ("NosFlame", car.gameObject, 2);
			Source (car.gameObject, Clip ("GearShift", 0.5f));
			car.gameObject.AddComponent<IsPlay> ();
			// Fill runs last so the wheels, body, flames and other set fields keep their values.
			Fill (car);
			return car;
		}

		/// <summary>
		/// What every car has: turning wheels, an animated body, a collider on the track (tagged for
		/// FinishLine) and the scrolling environment on its own body material.
		/// </summary>
		static (GameObject[] wheels, GameObject body) Chassis (GameObject car, string colliderTag, string material)
		{
			// The wheels are created active, unlike Many's default of inactive.
			var wheels = Many ("Wheel", car, 4, true);
			foreach (var wheel in wheels) wheel.AddComponent<Animation> ();
			var body = Obj ("Body", car);
			body.AddComponent<Animation> ();
			Obj ("Collider", car, tag: colliderTag).AddComponent<BoxCollider> ();
			// Fill gives CarBody a placeholder first, and the assignment after it replaces that
			// with the material named for this car.
			Fill (car.AddComponent<ScrollCarEnv> ()).CarBody = new Material (material);
			return (wheels, body);
		}

		static FF_DragCarController PlayerCar (int i, FinishLine finish, UISprite position)
		{
			var car = Car (Data.CarNames[i], "Player", i, finish, position);
			var visuals = car.gameObject.AddComponent<GetCarVisuals> ();
			visuals.colours = Palette;
			visuals.myTextures = Enumerable.Range (0, Data.Vinyls).Select (v => (Texture)new Texture2D ("Vinyl_" + v)).ToArray ();
			return car;
		}

		static FF_DragCarController CopCar (int season, FinishLine finish, UISprite position)
		{
			// The gear profile comes from the fifth car of the season: season 0 uses car 4 and
			// season 2 uses car 14, which is the i % 5 == 4 boss slot in EnemyCar.
			var car = Car ("Cop_" + (season + 1), "Player", 5 * season + 4, finish, position);
			var paint = car.gameObject.AddComponent<GetCustomizationData> ();
			paint.isCop = true;
			paint.CopColor = Color.white;
			paint.CarsColours = Palette;
			paint.Vinyls = new Texture[] { new Texture2D ("PoliceLivery"), new Texture2D ("UndercoverLivery") };
			return car;
		}

		/// <summary>
		/// Rival car i: the first two of a season shift like beginners, the next two better, the
		/// pro car like a boss. Its inspector gear caps, kept only in the tutorial, trail car 13's.
		/// </summary>
		static FF_DragAIController EnemyCar (int i, FinishLine finish, UISprite position, EnemyMeterScript meter)
		{
			var car = Obj<FF_DragAIController> ("Rival_" + Data.CarNames[i], active: false, tag: "Enemy");
			car.transform.position = new Vector3 (2, 0, 0);
			// Every rival uses car 13's gear caps lowered by 3 whatever its own index, so a cap of
			// 100 becomes 97.
			car.GearSpeed = Data.GearSpeed (13).Select (g => g - 3).ToArray ();
			car.RMP_Multiplier = 6;
			car.BrakePower = 12;
			// Exactly one of the three flags is set for any i: rival 7 gives 7 % 5 = 2, which is
			// medium, and rival 9 gives 4, which is boss.
			car.isEasy = i % 5 < 2;
			car.isMedium = i % 5 == 2 || i % 5 == 3;
			car.isBoss = i % 5 == 4;
			car.FinisObj = finish.transform;
			car.PosFill = position;
			car.GasFill = meter.GasFill;
			car.myMeter = meter;
			(car.Wheeles, car.Anim) = Chassis (car.gameObject, "EnemyCar", "RivalBody_" + Data.CarNames[i]);
			var paint = car.gameObject.AddComponent<GetCustomizationData> ();
			paint.CarsColours = Palette;
			paint.Vinyls = Enumerable.Range (0, Data.Vinyls).Select (v => (Texture)new Texture2D ("Vinyl_" + v)).ToArray ();
			return car;
		}

		/// <summary>The summary shown after the race: rewards counting up, Continue and Retry.</summary>
		static GameObject GameStats (int cars)
		{
			var stats = Obj<Summary> ("GameStats", active: false);
			var panel = stats.gameObject;
			var rewards = new (string label, ScoreType type, float delay)[] {
				("VinylReward", ScoreType.Vinyl, 0.5f), ("RaceReward", ScoreType.RaceReward, 1),
				("PerfectShift", ScoreType.PerfectShift, 1.5f), ("PerfectStart", ScoreType.PerfectStart, 2),
				("OverallReward", ScoreType.OverAll, 2.5f),
			};
			foreach (var (label, type, delay) in rewards) {
				var price = Label (label, panel, "0").gameObject.AddComponent<GetPrice> ();
				price.ScoreType = type;
				price.mydelay = delay;
				price.clip = Clip ("CoinTick", 2);
				Source (price.gameObject);
				price.gameObject.AddComponent<IsPlay> ();
				// Each label name must equal a public field of Summary, because GetField returns
				// null for a missing name and SetValue would then throw.
				typeof (Summary).GetField (label).SetValue (stats, price.GetComponent<UILabel> ());
			}
			// The strings 0, 111, 222 and so on up to 999, ten in all.
			var flicker = Enumerable.Range (0, 10).Select (n => "" + n * 111).ToArray ();
			foreach (var (label, type) in new[] { ("GoldReward", LabelTypes.Gold), ("RaceTime", LabelTypes.TimeDuraction) }) {
				var time = Label (label, panel).gameObject.AddComponent<GetTime> ();
				time.labeltypes = type;
				time.myDelay = 1;
				time.myLoaclVal = flicker;
				time.summary = stats;
				// Of these two labels, only the gold one is stored on the summary.
				if (type == LabelTypes.Gold) stats.GoldReward = time.GetComponent<UILabel> ();
			}
			stats.RewardCoinsGO = Many ("RewardCoin", panel, 3);
			// One hidden trophy per player car, named after that car, alongside five cop trophies
			// that match the five cop cars.
			stats.PlayerCars = Enumerable.Range (0, cars).Select (i => Obj ("Trophy_" + Data.CarNames[i], panel, false)).ToArray ();
			stats.CopCars = Many ("Trophy_Cop", panel, 5);
			Button ("ContinueButton", panel, onClick: stats.Continue);
			// The retry button starts hidden and is kept on stats.RetryButton, while the Continue
			// button is reached only through Kit.Clicks.
			stats.RetryButton = Button ("RetryButton", panel, false, stats.RetryMission);
			Fill (stats);
			return panel;
		}
	}
}

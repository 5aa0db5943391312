/*
 * Builds the garage scene as a tree of GameObjects and wires every manager, menu and popup to the
 * others by assigning their fields. Garage creates the cameras, the managers, the car and season
 * data and the panel skeletons, then hands them to MainMenu, CarsMenu, Customize, Upgrades,
 * RaceMenu and Rewards. These fill in their part and register buttons in Clicks. Components are
 * passed in rather than looked up, so several fields on different components point at one shared
 * object. Fill calls follow the assignments on the same component, and the fields this code never
 * assigns are read only after Fill. LegacyShowroom adds an older panel under its own root, linked
 * to nothing built above it.
 */
using System.Linq;
using UnityEngine;
using static Host.Kit;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The garage: every menu of the game. Managers first, so their data is read before the
		/// menus wake; panels that open on demand start hidden.
		/// </summary>
		static void Garage ()
		{
			// Both cameras start inactive. The menu camera's CamDisable is handed the rig camera,
			// and both cameras reach MenuManager near the end of this method.
			var rigCam = Obj ("Rig_Cam", active: false);
			rigCam.AddComponent<Camera> ();
			rigCam.AddComponent<ProFlares.Zoom> ();
			// The flare sits under the rig camera, and its target is that same camera's transform.
			var flare = Obj<ProFlares.CopyRotationValue> ("LensFlare", rigCam);
			flare.target = rigCam.transform;
			var menuCam = Obj ("Menu_Cam", active: false);
			menuCam.AddComponent<Camera> ();
			menuCam.AddComponent<CamDisable> ().Cam = rigCam;
			var background = Obj<UVAnimation> ("MenuBackground");
			background.mat = new Material ("MenuBackground");

			// The MenuManager, CarsManager and GameData objects carry tags named after them.
			var menu = Obj<MenuManager> ("MenuManager", tag: "MenuManager");
			var notifications = Obj<ScheduleNotifications> ("ScheduleNotifications");
			notifications.Notification = new Texture2D ("NotificationPicture");
			menu.Sch_Notifications = notifications;

			// Cars: their saved data first, then the showroom models on the turntable.
			var specsRoot = Obj ("CarSpecs");
			// Index i is the same car in specs, models and Data, so the Specs loop and the models
			// array line up.
			var specs = Enumerable.Range (0, Data.Cars).Select (i => Obj<CarSpecs> ("Specs_" + Data.CarNames[i], specsRoot)).ToArray ();
			var rig = Obj<RotateTransform> ("CarRig");
			// Showroom models start inactive under the turntable's RotateTransform.
			var models = Enumerable.Range (0, Data.Cars).Select (i => Obj ("Car_" + Data.CarNames[i], rig.gameObject, false)).ToArray ();

			var ui = Obj ("UI");
			var topBar = Obj<TopBarBeahviour> ("TopBar", ui);
			var cars = Obj<CarsManager> ("CarManager", tag: "CarManager");
			// Specs runs only after the CarsManager exists, because each car is given it as
			// carmanager.
			for (int i = 0; i < Data.Cars; i++) Data.Specs (specs[i], i, cars);
			cars.cars_specs = specs;
			cars.Cars = models;
			cars.menumanager = menu;
			menu.carmanager = cars;

			var seasons = Enumerable.Range (1, 5).Select (s => Obj<MyBossSpecifications> ("Season_" + s)).ToArray ();
			// seasons[s - 1] holds season s, and each season's boss ladder gets the CarsManager
			// too.
			for (int s = 1; s <= 5; s++) Data.Bosses (seasons[s - 1], s, cars);

			// GameData holds the string names of its stored values, the season list and links back
			// to the menu, the cars and the top bar; CarsManager and MenuManager get it back in
			// return.
			var data = Obj<GameData> ("DataManager", tag: "DataManager");
			data.CurrentCarPref = "Player_C_CarID";
			data.CurrentCarScorePref = "CarScore";
			data.CurrentLevelPref = "CurrentLevel";
			data.CurrentCoinsPref = "Coins";
			data.CurrentGoldCoinsPref = "Gold";
			data.PowerBonusCountPref = "P_PowerBonus";
			data.menumanager = menu;
			data.carmanager = cars;
			data.levels = seasons;
			data.topbar = topBar;
			cars.datamanager = data;
			menu.datamanager = data;

			// Both of the top bar's data fields get the same GameData.
			topBar.DataManager = topBar.datamanager = data;
			topBar.carmanager = cars;
			// GoldNotification starts hidden under the top bar.
			topBar.GoldNotification = Obj ("GoldNotification", topBar.gameObject, false, "Gold");
			// One Level object per season, five in all.
			topBar.levelselection = Many ("Level", topBar.gameObject, 5);
			var topReward = Button<FreeRewardbehaviour> ("FreeRewardButton", topBar.gameObject);
			topReward.menumanager = menu;
			topReward.carsmanager = cars;
			// Only this reward button is marked as the top bar's; the out-of-coins popup's
			// FreeCoinsButton keeps the default.
			topReward.isTopBar = true;
			menu.FreeRewardButton = topReward.gameObject;
			menu.TopBar = topBar.gameObject;
			Fill (topBar);

			var opponents = Obj<OponentsManager> ("OponentsManager");
			opponents.menumanager = menu;
			// Level_1 to Level_5 take the seasons in order.
			opponents.Level_1 = seasons[0];
			opponents.Level_2 = seasons[1];
			opponents.Level_3 = seasons[2];
			opponents.Level_4 = seasons[3];
			opponents.Level_5 = seasons[4];
			opponents.Sch_Notifications = notifications;
			data.oponentsmanger = opponents;
			menu.oponentmanager = opponents;

			// The menus.
			var menues = Obj ("Menues", ui);
			menu.Menues = menues;
			var mainMenu = Obj<MyBehaviour> ("MainMenu", menues, false);
			mainMenu.isToDisplay = true;
			menu.MainMenu = mainMenu.gameObject;
			menu.MusicOn = Obj ("MusicOn", mainMenu.gameObject, false);
			menu.MusicOff = Obj ("MusicOff", mainMenu.gameObject, false);
			menu.SoundOn = Obj ("SoundOn", mainMenu.gameObject, false);
			menu.SoundOff = Obj ("SoundOff", mainMenu.gameObject, false);

			var carsMenu = Obj<MyBehaviour> ("CarsMenu", menues, false);
			carsMenu.isToDisplay = true;
			var dealer = carsMenu.gameObject.AddComponent<PurchaseCarMenu> ();
			// The dealer lives on the CarsMenu object itself, so CarsMenu, PurchaseCarMenu and
			// GarageMenu on the MenuManager all name that one object.
			menu.CarsMenu = menu.PurchaseCarMenu = menu.GarageMenu = carsMenu.gameObject;
			var customize = Obj<CarCustomizeMenu> ("CarCustomizeMenu", menues, false);
			// The customize panel carries both its menu and a MyBehaviour marked for display on
			// the same object.
			var customizePanel = customize.gameObject.AddComponent<MyBehaviour> ();
			customizePanel.isToDisplay = true;
			menu.CarCustomizeMenu = customize.gameObject;
			var upgrades = Obj<MyCarUpgradeMenu> ("CarUpgradeMenu", menues, false);
			menu.CarUpgradeMenu = upgrades.gameObject;
			var raceMenu = Obj<MyBehaviour> ("RaceMenu", menues, false);
			var races = raceMenu.gameObject.AddComponent<RaceMenuBehaviour> ();
			// RaceMenu and MenuRace name one object, which also carries the RaceMenuBehaviour.
			menu.RaceMenu = menu.MenuRace = raceMenu.gameObject;
			var stats = Obj ("LocalStatMenu", menues, false);
			menu.LocalStatMenu = stats;

			// Popups, over the menus.
			var popups = Obj ("Popups", ui);
			var outOfCoins = Obj<MyBehaviour> ("OutOfCOinsPopUp", popups, false);
			menu.OutOfCOinsPopUp = outOfCoins.gameObject;
			var outOfCoinsBack = Button<SimpleBackButton> ("OutOfCoinsBackButton", outOfCoins.gameObject);
			outOfCoinsBack.MyRootParent = outOfCoins.gameObject;
			var freeCoins = Button<FreeRewardbehaviour> ("FreeCoinsButton", outOfCoins.gameObject);
			freeCoins.menumanager = menu;
			freeCoins.carsmanager = cars;
			var quickBoost = Obj<MyBehaviour> ("QuickBoostPopUp", popups, false);
			quickBoost.isToDisplay = true;
			menu.QuickBoostPopUp = quickBoost.gameObject;
			// Gold cost and race count pair by index: Boost_3_Races costs 3 gold and Boost_6_Races
			// costs 5.
			int[] boostGold = { 3, 5 }, boostRaces = { 3, 6 };
			for (int i = 0; i < 2; i++) {
				var boost = Button<QuickBoostButtonBehaviour> ("Boost_" + boostRaces[i] + "_Races", quickBoost.gameObject);
				boost.datamanager = data;
				boost.menumanager = menu;
				boost.MyRootParent = quickBoost.gameObject;
				boost.MyGoldCOins = boostGold[i];
				boost.MyRacesPowerUp = boostRaces[i];
			}
			var boostActive = Obj ("PowerAlreadyActivatedPopUp", popups, false);
			menu.PowerAlreadyActivatedPopUp = boostActive;
			// Racesleft and Season_Label belong to the race menu but live in these popups, so they
			// are made here before RaceMenu runs; RaceMenu later shares Season_Label with the boss
			// menu.
			races.Racesleft = Label ("Racesleft", boostActive);
			var quit = Obj<AdOnExit> ("QuitGamePopUp", popups, false);
			quit.menuManager = menu;
			menu.QuitGamePopUp = quit.gameObject;
			// Yes quits with the prompt sound; No rejects with the back sound.
			Button ("QuitYesButton", quit.gameObject, onClick: menu.QuitGame).AddComponent<ClickAudio> ().myaudio = MyAudio.Prompt;
			Button ("QuitNoButton", quit.gameObject, onClick: menu.RejectQuitButton).AddComponent<ClickAudio> ().myaudio = MyAudio.Back;
			menu.UpgradeReqPopUp = Obj ("UpgradeReqPopUp", popups, false);
			menu.ChangeCarPopUp = Obj ("ChangeCarPopUp", popups, false);
			races.Season_Label = Label ("Season_Label", menu.ChangeCarPopUp);
			var video = Obj<VideoAddReviewPopUp> ("VideoAddViewPopUp", popups, false);
			menu.VideoAddViewPopUp = video.gameObject;
			var goldExchange = Obj<OfferManager> ("GoldExchangeMenu", popups, false);
			var silverExchange = Obj<OfferManager> ("SilverExchangeMenu", popups, false);
			menu.GoldExchangeMenu = goldExchange.gameObject;
			menu.SilverExchangeMenu = silverExchange.gameObject;

			// Tutorial and the first visit's assistant.
			menu.FirstRun = Obj ("FirstRun", ui, false);
			// Failed and FirstTime sit inside FirstRun and start hidden with it.
			menu.Failed = Obj ("Failed", menu.FirstRun, false);
			menu.FirstTime = Obj ("FirstTime", menu.FirstRun, false);
			Button ("PlayTutorialButton", menu.FirstRun, onClick: menu.PlayTutorialRace);
			menu.Assistant_1st_Menu = Obj ("Assistant_1st_Menu", ui, false);
			var speech = Label ("AssistantText", menu.Assistant_1st_Menu, "Welcome to Miami! Here is your first car.");
			// The assistant's text and its TypewriterEffect start disabled, so show prints "(text
			// hidden)" for it until something turns the label on.
			speech.enabled = false;
			speech.gameObject.AddComponent<TypewriterEffect> ().enabled = false;
			var typing = speech.gameObject.AddComponent<DelayScript> ();
			typing.delay = 1;
			// The DelayScript, with delay 1, holds the hidden ToGarageButton as ShowMe.
			typing.ShowMe = Button ("ToGarageButton", menu.Assistant_1st_Menu, false, menu.ToGarage);

			menu.Rig_Cam = rigCam;
			menu.Menu_Cam = menuCam;
			// The sub-builders run after every shared object above exists. The MenuManager's own
			// Fill comes last, once they have set its fields such as GarageMenuChild and
			// RaceSubMenu.
			MainMenu (menu, mainMenu.gameObject, races);
			CarsMenu (menu, carsMenu, dealer, customize, upgrades, cars, data);
			Customize (menu, customize, cars, data);
			Upgrades (menu, upgrades, cars, data);
			RaceMenu (menu, races, raceMenu.gameObject, opponents, seasons, cars, data, notifications);
			Fill (data, stats);
			Rewards (menu, video, goldExchange, silverExchange, data);
			LegacyShowroom ();
			Fill (menu, popups);
		}

		static void MainMenu (MenuManager menu, GameObject mainMenu, RaceMenuBehaviour races)
		{
			// Each kind's button is named from the enum, so Race gives "RaceButton" and Cutomize
			// gives "CutomizeButton".
			GameButtonBehaviour.MyButton[] kinds = {
				GameButtonBehaviour.MyButton.Race, GameButtonBehaviour.MyButton.Cutomize, GameButtonBehaviour.MyButton.MyCar,
				GameButtonBehaviour.MyButton.Upgrade, GameButtonBehaviour.MyButton.PurchaseCar,
			};
			foreach (var kind in kinds) {
				var button = Button<GameButtonBehaviour> (kind + "Button", mainMenu);
				button.mybutton = kind;
				button.MyRtPrnt_MainMen = mainMenu;
				button.racemenu = races;
				// Only the Race button gets the GoRace sound; the others play the click sound.
				button.gameObject.AddComponent<ClickAudio> ().myaudio = kind == GameButtonBehaviour.MyButton.Race ? MyAudio.GoRace : MyAudio.Click;
				// An Animation component is added next to the AnimDelay, which is given the
				// ButtonAppear clip name, speed 1.5 and delay 0.2.
				var appear = button.gameObject.AddComponent<AnimDelay> ();
				button.gameObject.AddComponent<Animation> ();
				appear.MyAnim = "ButtonAppear";
				appear.AnimAppearSpeed = 1.5f;
				appear.myDelay = 0.2f;
				Fill (button);
				// The panels that these two swap in are filled by their onClick.
				if (kind == GameButtonBehaviour.MyButton.MyCar) Clicks[button.gameObject] = menu.ShowGarage;
				if (kind == GameButtonBehaviour.MyButton.PurchaseCar) Clicks[button.gameObject] = menu.ShowCarDealer;
			}
		}

		static void CarsMenu (MenuManager menu, MyBehaviour carsMenu, PurchaseCarMenu dealer, CarCustomizeMenu customize,
			MyCarUpgradeMenu upgrades, CarsManager cars, GameData data)
		{
			var panel = carsMenu.gameObject;
			dealer.MyParent = carsMenu;
			dealer.menumanager = menu;
			dealer.carmanager = cars;
			dealer.datamanager = data;
			dealer.Colors = Palette;
			dealer.CustomizationMenu = customize.gameObject;
			dealer.CarUpgradesMenu = upgrades.gameObject;
			// The showcase, garage, button row and details panels start hidden; BackgroundSprites
			// starts active.
			dealer.CarShowCaseMenu = Obj ("CarShowCaseMenu", panel, false);
			dealer.GarageMenu = Obj ("GarageMenu", panel, false);
			dealer.MenuButtons = Obj ("MenuButtons", panel, false);
			dealer.myCarDetails = Obj ("myCarDetails", panel, false);
			// Car_details is a one-entry array holding the same myCarDetails object.
			dealer.Car_details = new[] { dealer.myCarDetails };
			dealer.BackgroundSprites = Obj ("BackgroundSprites", panel);
			// The purchase button sits in the hidden showcase and is created with false, like the
			// hidden panels.
			var buy = Button ("PurchaseButton", dealer.CarShowCaseMenu, false);
			buy.AddComponent<ClickAudio> ().myaudio = MyAudio.CarPurchase;
			dealer.PurchaseButton = buy;
			// ShowCar hides MenuButtons on an unowned car, select buttons included.
			dealer.SelectCarButton = Button ("SelectCarButton", dealer.MenuButtons, false);
			dealer.SelectedCarButton = Button ("SelectedCarButton", dealer.MenuButtons, false);
			Fill (dealer, dealer.CarShowCaseMenu);
			// Pro_PurchaseButton is not assigned in this file, so this line has to follow Fill.
			// Both purchase buttons run the same PurchaseCar.
			Clicks[dealer.PurchaseButton] = Clicks[dealer.Pro_PurchaseButton] = dealer.PurchaseCar;
			Clicks[dealer.SelectCarButton] = dealer.SelectCar;

			// The garage child lives inside the dealer's hidden GarageMenu and reuses the dealer's
			// showcase, button row, details and background, so both menus drive one set of panels.
			var garage = Obj<GarageMenu> ("GarageMenuChild", dealer.GarageMenu);
			menu.GarageMenuChild = garage.gameObject;
			garage.MyParent = carsMenu;
			garage.menumanager = menu;
			garage.carmanager = cars;
			garage.datamanager = data;
			garage.Colors = Palette;
			garage.CustomizationMenu = customize.gameObject;
			garage.CarUpgradesMenu = upgrades.gameObject;
			garage.CarShowCaseMenu = dealer.CarShowCaseMenu;
			garage.MenuButtons = dealer.MenuButtons;
			garage.myCarDetails = dealer.myCarDetails;
			garage.BackgroundSprites = dealer.BackgroundSprites;
			// This SelectCarButton is a second object with the same name as the dealer's. It sits
			// under the garage child and plays the equip sound.
			var select = Button ("SelectCarButton", garage.gameObject, false);
			select.AddComponent<ClickAudio> ().myaudio = MyAudio.CarEquip;
			garage.SelectCarButton = select;
			Fill (garage);
			Clicks[select] = garage.SelectCar;
			// The customize button sits in the shared button row but calls the garage's
			// CutomizeCar.
			Button ("CustomizeButton", dealer.MenuButtons, onClick: garage.CutomizeCar);
		}

		static void Customize (MenuManager menu, CarCustomizeMenu customize, CarsManager cars, GameData data)
		{
			customize.carsmanager = cars;
			customize.datamanager = data;
			customize.menumanager = menu;
			// One palette serves both body and vinyl colours, and there is one vinyl icon for each
			// of the Data.Vinyls vinyls.
			customize.CarsColor = Palette;
			customize.VinylColor = Palette;
			customize.vinylIcons = Many ("VinylIcon", customize.gameObject, Data.Vinyls);
			Fill (customize);
			// PurchaseButton and ApplyButton are read after Fill, because this file never assigns
			// them.
			Clicks[customize.PurchaseButton] = customize.PurchaseVinyl;
			Clicks[customize.ApplyButton] = customize.ApplyVinyl;
		}

		static void Upgrades (MenuManager menu, MyCarUpgradeMenu upgrades, CarsManager cars, GameData data)
		{
			var panel = upgrades.gameObject;
			upgrades.menumanager = menu;
			upgrades.datamanager = data;
			upgrades.carmanager = cars;
			upgrades.cars_specs = cars.cars_specs;
			// The seven slots keep one order for sprites, descriptions, icons and
			// UpgradeOnClick.MyIndex, so index 0 is the tire in each of them.
			string[] slots = { "Tire", "Nitrous", "Exhaust", "Engine", "Gearbox", "Body", "Turbo" };
			upgrades.UpgradesSprites = slots.Select (s => Obj (s + "Upgrade", panel, false)).ToArray ();
			foreach (var sprite in upgrades.UpgradesSprites) sprite.AddComponent<Animation> ();
			upgrades.UpgradesBannerDesc = slots.Select (s => Obj (s + "Description", panel, false)).ToArray ();
			upgrades.UpgradesIcons = new UISprite[slots.Length];
			for (int i = 0; i < slots.Length; i++) {
				upgrades.UpgradesIcons[i] = Obj<UISprite> ("UpgradeSlot_" + slots[i], panel);
				// Each icon gets a collider; tap refuses a touch only when a collider is present
				// and disabled.
				upgrades.UpgradesIcons[i].gameObject.AddComponent<BoxCollider> ();
				var click = upgrades.UpgradesIcons[i].gameObject.AddComponent<UpgradeOnClick> ();
				click.mycarupgrademenu = upgrades;
				click.MyIndex = i;
			}
			// There are four current and four next stage objects, as many as the entries
			// Data.Stages gives each upgrade.
			upgrades.CurrentStage = Many ("CurrentStage", panel, 4);
			upgrades.NextStage = Many ("NextStage", panel, 4);
			upgrades.SelectedColour = new Color (1, 0.8f, 0);
			upgrades.UnSelectedColor = Color.white;
			upgrades.TireUpgrade = 6;
			upgrades.NitroUpgrade = 8;
			upgrades.ExhaustUpgrade = 5;
			upgrades.EngineUpgrade = 10;
			upgrades.GearUpgrade = 7;
			upgrades.BodyUpgrade = 4;
			upgrades.TurboUpgrade = 9;
			Fill (upgrades);
			// Like the others, PurchaseButton is read only after Fill.
			Clicks[upgrades.PurchaseButton] = upgrades.UpgradeCar;
		}

		static void RaceMenu (MenuManager menu, RaceMenuBehaviour races, GameObject panel, OponentsManager opponents,
			MyBossSpecifications[] seasons, CarsManager cars, GameData data, ScheduleNotifications notifications)
		{
			races.datamanager = data;
			races.menumanager = menu;
			// The OponentsManager serves as both the opponent manager and the levels manager.
			races.oponentmanager = races.levelsmanager = opponents;
			races.Levels = seasons;
			races.carsmanager = cars;
			races.GameScene = Race;
			races.HighlightedColor = new Color (1, 0.8f, 0);
			races.UnHighlightedColor = Color.white;
			races.submenus = Submenus.RaceSelect;
			races.MyRootParent = panel;

			var sub = Obj<RaceSubMenus> ("RaceSubMenu", panel).gameObject;
			races.RaceMenu = menu.RaceSubMenu = sub;
			races.SeasonsIcons = Many ("SeasonIcon", sub, 5);
			races.Bosses = Many ("SeasonBoss", sub, 5);
			races.SeasonTrophies = Many ("SeasonTrophy", sub, 5);
			races.StreetRaceTrophies = Many ("StreetRaceTrophy", sub, 5);
			// The field names _1stSprite to _5thSprite are built as strings. Type.GetField with a
			// name alone finds only public fields, so these fields must stay public.
			for (int i = 0; i < 5; i++) typeof (RaceMenuBehaviour).GetField ("_" + new[] { "1st", "2nd", "3rd", "4th", "5th" }[i] + "Sprite")
				.SetValue (races, Obj<UISprite> ("SeasonTab_" + (i + 1), sub));
			races.UnlockedContent = Obj ("UnlockedContent", sub);
			races.Racebutton = Button ("Racebutton", races.UnlockedContent);
			races.CentreButtonParent = Obj ("CentreButtonParent", sub);
			races.CentreButtonParent.AddComponent<Animation> ();
			GameButtonBehaviour.MyButton[] kinds = {
				GameButtonBehaviour.MyButton.StreetRace, GameButtonBehaviour.MyButton.BossRace, GameButtonBehaviour.MyButton.RankingRace,
				GameButtonBehaviour.MyButton.MostWanted, GameButtonBehaviour.MyButton.QuickBoost,
			};
			// Fill returns the button it gets, so the Select yields the buttons, and ToArray
			// builds all five now rather than on every later enumeration.
			races.menubuttons = kinds.Select (kind => {
				var button = Button<GameButtonBehaviour> (kind + "Button", races.UnlockedContent);
				button.mybutton = kind;
				button.racemenu = races;
				button.gameObject.AddComponent<Animation> ();
				button.gameObject.AddComponent<ClickAudio> ().myaudio = MyAudio.GoRace;
				return Fill (button);
			}).ToArray ();
			races.menuAnimButtons = races.menubuttons.Select (b => b.gameObject).ToArray ();
			// ButtonFX is read from each button after Fill.
			races.ButtonsFX = races.menubuttons.Select (b => b.ButtonFX).ToArray ();

			races.StreetRaceMenu = menu.StreetRaceMenu = Obj ("StreetRaceMenu", panel, false);
			races.RankingRaceMenu = menu.RankingMenu = Obj ("RankingRaceMenu", panel, false);
			races.MostWantedMenu = menu.MostwantedMenu = Obj ("MostWantedMenu", panel, false);
			races.CriminalMenu = menu.CriminalMenu = Obj ("CriminalMenu", panel, false);
			races.Diffi_Score_Prnt = Obj ("Diffi_Score_Prnt", panel, false);
			// The four hurdle objects go into fields of the same name by reflection, and the boss
			// menu copies the same four below.
			foreach (var hurdle in new[] { "_0_lvl_hurdle", "_1_lvl_hurdle", "_2_lvl_hurdle", "_3_lvl_hurdle" })
				typeof (RaceMenuBehaviour).GetField (hurdle).SetValue (races, Obj (hurdle, races.Diffi_Score_Prnt, false));
			races.RideScore = Label ("RideScore", races.Diffi_Score_Prnt);
			// One FileTimer object and its label are shared by the race menu and the
			// OponentsManager; the criminal timer belongs to the opponents alone.
			races.FileTimer = opponents.FileTimer = Obj ("FileTimer", races.MostWantedMenu, false);
			races.timer_label = opponents.filetimer_label = Label ("filetimer_label", races.FileTimer);
			opponents.Criminal_FileTimer = Obj ("Criminal_FileTimer", races.CriminalMenu, false);
			opponents.Criminalfiletimer_label = Label ("Criminalfiletimer_label", opponents.Criminal_FileTimer);

			// Boss races: the panel, its ladder and the opponent card.
			var boss = Obj<BossRaceSubMenuBehaviour> ("BossRaceMenu", panel, false);
			races.BossBattleMenu = menu.BossRaceMenu = boss.gameObject;
			boss.submenus = Submenus.RaceSelect;
			boss.menumanager = menu;
			boss.datamanager = data;
			boss.carsmanager = cars;
			boss.levelsmanager = opponents;
			boss.MyLevel_Details = seasons;
			boss.Season_Label = races.Season_Label;
			var ladder = Obj<OponentLockBehaviour> ("BossLadder", boss.gameObject);
			ladder.bossracemenu = boss;
			ladder.OponentsLevelSpecification = seasons;
			// Five opponent IDs, and ten entries for each of the five stages.
			ladder.OponentsID = new int[5];
			ladder.Stage1_Oponents = Many ("Stage1_Oponent", ladder.gameObject, Data.Opponents);
			ladder.Stage2_Oponents = Many ("Stage2_Oponent", ladder.gameObject, Data.Opponents);
			ladder.Stage3_Oponents = Many ("Stage3_Oponent", ladder.gameObject, Data.Opponents);
			ladder.Stage4_Oponents = Many ("Stage4_Oponent", ladder.gameObject, Data.Opponents);
			ladder.Stage5_Oponents = Many ("Stage5_Oponent", ladder.gameObject, Data.Opponents);
			ladder.Stage_OponentMainAvatar = Many ("OponentMainAvatar", ladder.gameObject, 5);
			ladder.Stage_OponentBannerAvatar = Many ("OponentBannerAvatar", ladder.gameObject, 5);
			ladder.Stages_Lock = Many ("Stage_Lock", ladder.gameObject, Data.Opponents);
			ladder.Stages_Pointer = Many ("Stage_Pointer", ladder.gameObject, Data.Opponents);
			ladder.Stages_Completed = Many ("Stage_Completed", ladder.gameObject, Data.Opponents);
			Fill (ladder);
			boss.OponentsSpriteHandler = races.OponentsSpriteHandler = ladder;
			races.Stage_OponentMainAvatar = Many ("OponentAvatar", races.Diffi_Score_Prnt, 5);
			races.DisableBossButtons = new GameObject[0];
			// Each card label is stored in the public field of the same name on both the race menu
			// and the boss menu, so both show one set of labels.
			foreach (var card in new[] { "OponentName", "RideName", "RideLevel", "Age", "Profession", "DriveStyle", "Strength", "ChallengeString" }) {
				var label = Label (card, boss.gameObject);
				typeof (RaceMenuBehaviour).GetField (card).SetValue (races, label);
				typeof (BossRaceSubMenuBehaviour).GetField (card).SetValue (boss, label);
			}
			races.CurrentProgress = Label ("CurrentProgress", boss.gameObject);
			boss.RideScore = races.RideScore;
			boss._0_lvl_hurdle = races._0_lvl_hurdle;
			boss._1_lvl_hurdle = races._1_lvl_hurdle;
			boss._2_lvl_hurdle = races._2_lvl_hurdle;
			boss._3_lvl_hurdle = races._3_lvl_hurdle;
			Fill (boss);
			Button ("FightButton", boss.gameObject, onClick: races.PlayBossRace).AddComponent<ClickAudio> ().myaudio = MyAudio.GoRace;

			// Most wanted: three criminals, each busted one starting the next one's timer.
			var criminals = new CriminalDetails[3];
			for (int i = 0; i < 3; i++) {
				// Criminals 1 to 3 pay 2000, 3000 and 4000.
				var criminal = Obj<CriminalDetails> ("Criminal_" + (i + 1), races.CriminalMenu);
				var card = criminal.gameObject.AddComponent<CriminalDataSetter> ();
				criminal.MyDataSetter = card;
				criminal.Sch_Notifications = notifications;
				criminal.myID = i + 1;
				criminal.myReward = 2000 + 1000 * i;
				criminal.oponentmanager = opponents;
				criminal.menumanager = menu;
				card.myDetailsFethcer = criminal;
				card.MyTimer = Obj ("MyTimer", criminal.gameObject, false);
				card.myTimerLabel = Label ("myTimerLabel", card.MyTimer);
				Fill (card);
				// MyChasenow is not assigned here, so the fight button comes after Fill(card).
				Button ("FightButton", card.MyChasenow, onClick: criminal.FightCriminal);
				criminals[i] = criminal;
			}
			for (int i = 0; i < 2; i++) criminals[i].next_criminal = criminals[i + 1];
			// The chain runs 1 to 2 to 3, and the third criminal's next_criminal is itself.
			criminals[2].next_criminal = criminals[2];
			opponents.Criminal_1 = races.criminal_1 = criminals[0];
			opponents.Criminal_2 = races.criminal_2 = criminals[1];
			opponents.Criminal_3 = races.criminal_3 = criminals[2];

			Fill (races);

			// The popups' answers.
			menu.QuickBoostPopUp.GetComponent<MyBehaviour> ().MyContentsToDisplay = sub;
			// The quick boost popup, set just above to display the race sub-menu, and the other
			// popups answer through the race menu; every NoThanks button and the Close button call
			// races.NoThanks.
			Button ("NoThanksButton", menu.QuickBoostPopUp, onClick: races.NoThanks);
			Button ("CloseButton", menu.PowerAlreadyActivatedPopUp, onClick: races.NoThanks);
			Button ("NoThanksButton", menu.UpgradeReqPopUp, onClick: races.NoThanks);
			Button ("RaceAnywayButton", menu.UpgradeReqPopUp, onClick: races.RaceAnyway);
			Button ("UpgradeCarButton", menu.UpgradeReqPopUp, onClick: races.UpgradeCar);
			Button ("NoThanksButton", menu.ChangeCarPopUp, onClick: races.NoThanks);
			Button ("GoToGarageButton", menu.ChangeCarPopUp, onClick: races.GoToGarage);
		}

		static void Rewards (MenuManager menu, VideoAddReviewPopUp video, OfferManager gold, OfferManager silver, GameData data)
		{
			video.datamanager = data;
			video.menumanager = menu;
			video.Menus = menu.Menues;
			video.MyContent = Obj ("MyContent", video.gameObject);
			// The reward menu starts shown inside MyContent; the collected menu and the collected,
			// blocker and availability markers start hidden.
			video.RewardMenu = Obj ("RewardMenu", video.MyContent);
			video.RewardCollectedMenu = Obj ("RewardCollectedMenu", video.MyContent, false);
			video.GoldRewardButton = Button ("GoldRewardButton", video.RewardMenu);
			video.SilverRewardButton = Button ("SilverRewardButton", video.RewardMenu);
			video.GoldRewardButton.AddComponent<ClickAudio> ().myaudio = MyAudio.Reward;
			video.SilverRewardButton.AddComponent<ClickAudio> ().myaudio = MyAudio.Reward;
			video.GoldCollected = Obj ("GoldCollected", video.RewardMenu, false);
			video.GoldNotCollected = Obj ("GoldNotCollected", video.RewardMenu, false);
			video.GoldButtonBlocker = Obj ("GoldButtonBlocker", video.RewardMenu, false);
			video.SilverButtonBlocker = Obj ("SilverButtonBlocker", video.RewardMenu, false);
			video.VideoAvaileDes = Obj ("VideoAvaileDes", video.RewardMenu, false);
			video.VideoNotAvailDes = Obj ("VideoNotAvailDes", video.RewardMenu, false);
			Fill (video, video.RewardCollectedMenu);
			// The two reward buttons get their Clicks entries after Fill; the other buttons are
			// wired directly.
			Clicks[video.GoldRewardButton] = video.ShowGoldRewardVideo;
			Clicks[video.SilverRewardButton] = video.ShowSilverRewardVideo;
			Button ("GoldExchangeButton", video.RewardMenu, onClick: video.ShowGoldExchangeMenu);
			Button ("SilverExchangeButton", video.RewardMenu, onClick: video.ShowSilverExchangeMenu);
			Button ("BackButton", video.MyContent, onClick: video.GoBack);
			Button ("OkButton", video.RewardCollectedMenu, onClick: video.RewardCollectedBack);

			// Each offer pairs gold with silver: 1 with 500, 5 with 3000 and 10 with 7000.
			int[][] offers = { new[] { 1, 500 }, new[] { 5, 3000 }, new[] { 10, 7000 } };
			foreach (var exchange in new[] { gold, silver }) {
				// The gold menu marks its offers as gold exchanges (isGoldExchange true), and the
				// silver menu doubles each offer's silver.
				bool toSilver = exchange == gold;
				exchange.menumanager = menu;
				exchange.datamanager = data;
				exchange.MyContent = Obj ("MyContent", exchange.gameObject);
				exchange.OutofCoinsWarning = Obj<AutoDisable> ("OutofCoinsWarning", exchange.gameObject, false).gameObject;
				// The out-of-coins warning gets an AutoDisable with a delay of 2.
				exchange.OutofCoinsWarning.GetComponent<AutoDisable> ().Delay = 2;
				exchange.CoinsCollectedPopUP = Obj ("CoinsCollectedPopUP", exchange.gameObject, false);
				exchange.Gold = Obj ("Gold", exchange.CoinsCollectedPopUP, false);
				exchange.Silver = Obj ("Silver", exchange.CoinsCollectedPopUP, false);
				exchange.Coins = Label ("Coins", exchange.CoinsCollectedPopUP);
				Button ("OkButton", exchange.CoinsCollectedPopUP, onClick: exchange.ExchangedPopUPBack);
				Button ("BackButton", exchange.MyContent, onClick: exchange.GoBack);
				foreach (var offer in offers) {
					// Offer {5, 3000} gives "Gold_5" with 3000 silver in the gold menu and
					// "Silver_6000" with 6000 silver in the silver menu, both at 5 gold.
					var button = Button<MyOffer> ((toSilver ? "Gold_" : "Silver_") + (toSilver ? offer[0] : offer[1] * 2), exchange.MyContent);
					button.isGoldExchange = toSilver;
					button.Gold = offer[0];
					button.silver = toSilver ? offer[1] : offer[1] * 2;
					button.offermanager = exchange;
					Fill (button);
				}
			}
		}

		/// <summary>
		/// The older showroom panel: three cars kept as Locked/Unlocked under their names, bought with
		/// Money or, for the pro car, FPoints.
		/// </summary>
		static void LegacyShowroom ()
		{
			var root = Obj ("LegacyShowroom");
			Obj<CreditManager> ("CreditManager", root);
			var manager = Obj<CarManager> ("LegacyCarManager", root);
			string[] names = { "HondaCivic", "Roadster", "ProRacer" };
			// Names, prices, CarSpecs and CarInUse share index i, which is also given to each car
			// as myCarIndex; only ProRacer, at 40, is a pro car.
			int[] prices = { 0, 3000, 40 };
			manager.CarInUse = new GameObject[names.Length];
			manager.CarSpecs = new GameObject[names.Length];
			for (int i = 0; i < names.Length; i++) {
				var car = Obj<CarLocked> ("Legacy_" + names[i], root);
				car.CarName = names[i];
				car.CarPrice = prices[i];
				car.myCarIndex = i;
				car.isPro = i == 2;
				car.Body = new Material ("LegacyBody_" + names[i]);
				car.Colors = Palette;
				car.StockColor = new Color (0.8f, 0.8f, 0.8f);
				Fill (car);
				// BuyButton and SelectButton are read only after Fill.
				Clicks[car.BuyButton] = car.Buy;
				Clicks[car.SelectButton] = car.SelectCar;
				manager.CarSpecs[i] = car.gameObject;
				// Each model starts hidden next to its car under the showroom root.
				manager.CarInUse[i] = Obj ("LegacyModel_" + names[i], root, false);
			}
		}
	}
}

/*
 * Runs the menu scene. Start copies the sound and music flags from the object tagged AudioManager
 * into the toggle icons, reads the first-run and assistant flags from PlayerPrefs, and opens the
 * matching first screen. currentmenuindex records which screen is showing, and BackButton switches
 * on it to hide that screen, show its parent and move the index. recentmenuindex remembers where
 * the reward popup and the out-of-coins popup return to. The Show methods are button handlers that
 * swap panels, cameras and the index together, so the index stays in step with what is visible.
 */
using UnityEngine;
using System.Collections;

public class MenuManager : MonoBehaviour {

	public AudioManager audiomanager;

	//------------Toggle to ON ANd OFF-----------
	public GameObject MusicOn;
	public GameObject MusicOff;
	public GameObject SoundOn;
	public GameObject SoundOff;
	//------------Toggle To On And OFF End------
	public GameData datamanager;
	public CarsManager carmanager;
	public OponentsManager oponentmanager;

	public GameObject Rig_Cam;
	public GameObject Menu_Cam;
	public GameObject Menues;

	public GameObject Assistant_1st_Menu;
	public GameObject MainMenu;
	public GameObject PurchaseCarMenu;
	public GameObject CarUpgradeMenu;
	public GameObject MenuRace;
	public GameObject GarageMenu;
	public GameObject GarageMenuChild;
	public GameObject CarCustomizeMenu;
	public GameObject TopBar;
	public GameObject LocalStatMenu;
	public GameObject GoldExchangeMenu;
	public GameObject SilverExchangeMenu;
	public GameObject FreeRewardButton;
	public GameObject HireMechanicPopUp;
	public GameObject OutOfCOinsPopUp;
	public GameObject PowerAlreadyActivatedPopUp;
	public GameObject QuitGamePopUp;
	public GameObject VideoAddViewPopUp;
	public GameObject OutofSilverCoinPopUp;
	public GameObject QuickBoostPopUp;
	public GameObject UpgradeReqPopUp;
	public GameObject ChangeCarPopUp;
	public GameObject CarsMenu;

	public GameObject RaceMenu;
	public GameObject RaceMenuComponents;
	public GameObject RaceSubMenu;
	public GameObject BossRaceMenu;
	public GameObject StreetRaceMenu;
	public GameObject RankingMenu;
	public GameObject MostwantedMenu;
	public GameObject CriminalMenu;

	/// <summary>
	/// Screen that BackButton acts on; handlers that open a screen set it, and BackButton moves it
	/// to the parent screen.
	/// </summary>
	public MenuIndex currentmenuindex;
	/// <summary>
	/// Screen to return to from the reward popup (the atRewardMenu case) and from the out-of-coins
	/// popup in PopUpBackReindexing.
	/// </summary>
	public MenuIndex recentmenuindex;
	public bool isFirstRun;
	public GameObject FirstRun;

	public bool isFailed;

	public GameObject Failed;

	public GameObject FirstTime;

	public bool isFX;
	public bool isMusic;

	public int Sch_Noti_Delay;

	public ScheduleNotifications Sch_Notifications;
	//--------------Start---------------
	void Start ()
	{
		// Both cameras start off; the branches below switch on only the one the chosen first
		// screen needs.
		Rig_Cam.SetActive (false);
		Menu_Cam.SetActive (false);

		// Needs an active object tagged AudioManager in the scene; the flags are copied once here
		// and afterwards kept in step by FxTweak and MusicTweak.
		audiomanager = GameObject.FindWithTag ("AudioManager").GetComponent<AudioManager> ();

		isFX = audiomanager.isFX;
		isMusic = audiomanager.isMusic;


		// One icon of each On/Off pair is left active to match the copied flag.
		if (isFX == true) {
			SoundOff.SetActive(false);
			SoundOn.SetActive(true);
		}
		else 
		{
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		if (isMusic == true) {
			MusicOff.SetActive(false);
			MusicOn.SetActive(true);
		}
		else 
		{
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
		}

		audiomanager.PlayMusic ();

		// A missing key counts as a first run and is stored as 1; any stored value other than 1
		// means the first run is over.
		if (PlayerPrefs.HasKey("isFirstRun"))
		{
			if(PlayerPrefs.GetInt("isFirstRun") == 1)
			{
				isFirstRun = true;
			}
			else
			{
				isFirstRun = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("isFirstRun", 1);
			isFirstRun = true;
		}

		// A missing key is stored as 0, so a fresh install shows the FirstTime panel rather than
		// Failed.
		if (PlayerPrefs.HasKey ("isFirstRunFailed")) 
		{
			if(PlayerPrefs.GetInt("isFirstRunFailed") == 1)
			{
				isFailed = true;
			}
			else
			{
				isFailed = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt("isFirstRunFailed", 0);
			isFailed = false;
		}

		// First-run player: FirstRun is shown together with either the Failed or the FirstTime
		// panel, and the assistant checks below are skipped.
		if (isFirstRun == true) 
		{
			this.FirstRun.SetActive(true);
			if(isFailed == true)
			{
				Failed.SetActive(true);
				Menu_Cam.SetActive(true);
			}

			else
			{
				FirstTime.SetActive(true);
				Menu_Cam.SetActive(true);
			}
		}

		if (isFirstRun == false) 
		{
			// isAssistantAppeared stays 0 until ToGarage stores 1. While it is 0, the assistant
			// screen returns on each start and car 0 is bought and refreshed again. Once it is 1,
			// the player goes to the race menu if MissionManager.isRacemenu is set, and to the
			// main menu otherwise.
			if (PlayerPrefs.HasKey ("isAssistantAppeared")) 
			{
				if (PlayerPrefs.GetInt ("isAssistantAppeared") == 0) {
					TopBar.SetActive (false);
					Menu_Cam.SetActive (true);
					Rig_Cam.SetActive (false);
					Assistant_1st_Menu.SetActive (true);
					carmanager.cars_specs [0].PurchaseCar ();
					carmanager.cars_specs [0].RefreshData ();
					Sch_Notifications.SendMessage ("DelayNotificationRead");
				} else if (MissionManager.isRacemenu == true) {
					StartCoroutine (DelayMenu ());
				} else {
					MainMenu.SetActive (true);
					currentmenuindex = MenuIndex.atMainMenu;
					recentmenuindex = MenuIndex.atMainMenu;
					TopBar.SetActive (true);
					Menu_Cam.SetActive (false);
					Rig_Cam.SetActive (false);
					Sch_Notifications.SendMessage ("DelayNotificationRead");
				}
			} else {
				// First start after the first run: the key is created as 0, the assistant screen
				// opens, and car 0 is bought for the player.
				PlayerPrefs.SetInt ("isAssistantAppeared", 0);
				Assistant_1st_Menu.SetActive (true);
				TopBar.SetActive (false);
				Menu_Cam.SetActive (true);
				Rig_Cam.SetActive (false);
				carmanager.cars_specs [0].PurchaseCar ();
				carmanager.cars_specs [0].RefreshData ();
			}
		}

	}
	//--------------End start-------------
	public IEnumerator DelayMenu ()
	{
		// The camera switch happens first; the short wait lets at least one frame pass before
		// RaceMenu is enabled and its street race button is focused.
		Rig_Cam.SetActive (false);
		Menu_Cam.SetActive (true);
		yield return new WaitForSeconds (0.01f);
		RaceMenu.SetActive (true);
		MenuRace.GetComponent<RaceMenuBehaviour> ().StreetRaceMenuFocus ();
		currentmenuindex = MenuIndex.atRaceMenu;
		recentmenuindex = MenuIndex.atRaceMenu;
		TopBar.SetActive (true);
		// Cleared so that a later start of this scene opens the main menu instead.
		MissionManager.isRacemenu = false;
		
	}
	//---------------Play Tutorial---------------
	public void PlayTutorialRace ()
	{
		// The load is requested before the mission fields are set; those fields are static, so
		// their values still reach the loaded scene.
		Loading.Level = "Miami_Drag";
		Application.LoadLevel ("Loader");
		MissionManager.RaceType = "FirstRun";
		MissionManager.isWin = true;
		MissionManager.PlayerIndex = 13;
		MissionManager.NitroStage = 1;
		MissionManager.EnemyIndex = 4;
	}
	/// <summary>
	/// Hides the purchase, upgrade, garage, customize, stats and exchange screens and the popups
	/// listed here; MainMenu, RaceMenu and its sub-menus, TopBar and both cameras are left as they
	/// are.
	/// </summary>
	public void DisableAllMenus ()
	{
		PurchaseCarMenu.SetActive (false);
		CarUpgradeMenu.SetActive (false);
		MenuRace.SetActive (false);
		GarageMenu.SetActive (false);
		CarCustomizeMenu.SetActive (false);
		LocalStatMenu.SetActive (false);
		GoldExchangeMenu.SetActive (false);
		SilverExchangeMenu.SetActive (false);
		FreeRewardButton.SetActive (false);
		HireMechanicPopUp.SetActive (false);
		OutOfCOinsPopUp.SetActive (false);
		PowerAlreadyActivatedPopUp.SetActive (false);
		QuitGamePopUp.SetActive (false);
		VideoAddViewPopUp.SetActive (false);
		OutofSilverCoinPopUp.SetActive (false);
		QuickBoostPopUp.SetActive (false);
	}	
	//------------BackButton PRessed-----------
	public void BackButton () 
	{
		// Each case hides the screen named by currentmenuindex, shows its parent and moves the
		// index there; an index with no case leaves everything as it is.
		switch (currentmenuindex) 
		{
		case MenuIndex.atMainMenu:
			// From the main menu, back only opens the quit popup; the index stays atMainMenu and
			// recentmenuindex is set to it.
			QuitGamePopUp.SetActive (true);
				Menu_Cam.SetActive (false);
				Rig_Cam.SetActive (false);
			recentmenuindex = MenuIndex.atMainMenu;

			break;
		case MenuIndex.atRaceMenu:
			RaceSubMenu.SetActive(false);
			RaceMenu.SetActive (false);
			MainMenu.SetActive (true);
				Menu_Cam.SetActive (false);
				Rig_Cam.SetActive (false);
			currentmenuindex = MenuIndex.atMainMenu;

			break;
		case MenuIndex.atGarageMenu:
			
			GarageMenu.SetActive (false);
			Rig_Cam.SetActive (false);
			// Dis_Cars runs on the exits from the garage, showroom and customize screens, before
			// the main menu is shown.
			carmanager.Dis_Cars ();
			Menu_Cam.SetActive (false);
			Rig_Cam.SetActive (false);
			MainMenu.SetActive (true);
			currentmenuindex = MenuIndex.atMainMenu;
			break;

		case MenuIndex.atCarUpgradeMenu:
			
			CarUpgradeMenu.SetActive (false);
			Menu_Cam.SetActive (false);
			Rig_Cam.SetActive (false);
			MainMenu.SetActive (true);
			currentmenuindex = MenuIndex.atMainMenu;
			break;
		// The showroom opened by ShowCarDealer and the purchase screen leave the same way, by
		// hiding PurchaseCarMenu.
		case MenuIndex.atShowRoom:
		case MenuIndex.atPurchaseCarMenu:
			
			PurchaseCarMenu.SetActive (false);
			Rig_Cam.SetActive (false);
			carmanager.Dis_Cars ();
			Menu_Cam.SetActive (false);
			MainMenu.SetActive (true);
			currentmenuindex = MenuIndex.atMainMenu;
			break;
		case MenuIndex.atCustomizeMenu:
			// OnCustomizeBack runs while the customize menu is still active, before it is hidden.
			CarCustomizeMenu.GetComponent<CarCustomizeMenu> ().OnCustomizeBack ();
			CarCustomizeMenu.SetActive (false);
			Rig_Cam.SetActive (false);
			carmanager.Dis_Cars ();
			Menu_Cam.SetActive (false);
			MainMenu.SetActive (true);
			currentmenuindex = MenuIndex.atMainMenu;
			break;
		case MenuIndex.atQuickBoost:
			
			QuickBoostPopUp.SetActive (false);
			RaceMenu.SetActive (true);
			currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atBoostActivated:
			
			// This case stays at atBoostActivated with the popup shown, unlike
			// atPowerPreActivated, which closes the popup and returns to the race menu.
			MenuRace.SetActive(false);
			PowerAlreadyActivatedPopUp.SetActive (true);
			currentmenuindex = MenuIndex.atBoostActivated;
			break;
		case MenuIndex.atNoCoins_frm_Quickboost:
			
			// The out-of-coins popup reached from quick boost is handled in PopUpBackReindexing.
			PopUpBackReindexing();
			break;
		case MenuIndex.atRaceSubMenu:
			// All three race sub-screens are hidden, because the index does not say which one is
			// open.
			MostwantedMenu.SetActive(false);
			StreetRaceMenu.SetActive(false);
			RankingMenu.SetActive(false);
			RaceMenu.SetActive (false);
			MainMenu.SetActive (true);
			Menu_Cam.SetActive (false);
			Rig_Cam.SetActive (false);
			currentmenuindex = MenuIndex.atMainMenu;
			break;
		case MenuIndex.atStreetRaceMenu:
			StreetRaceMenu.SetActive(false);
			Menu_Cam.SetActive (false);
			Rig_Cam.SetActive (false);
			RaceMenu.SetActive (true);
			currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atMostWantedMenu:
			MostwantedMenu.SetActive(false);
			RaceMenu.SetActive (true);
			currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atRankingRaceMenu:
			RankingMenu.SetActive(false);
			RaceMenu.SetActive (true);
			currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atPowerPreActivated:
			
			PowerAlreadyActivatedPopUp.SetActive(false);
			RaceMenu.SetActive (true);
			currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atGrg_frm_Cust:
			GarageMenu.SetActive(false);
			CarCustomizeMenu.SetActive(true);
			currentmenuindex = MenuIndex.atCustomizeMenu;
			break;
		case MenuIndex.atPur_frm_Cust:
			PurchaseCarMenu.SetActive(false);
			CarCustomizeMenu.SetActive(true);
			currentmenuindex = MenuIndex.atCustomizeMenu;
			break;
		// Customize reached from the garage: OnCustomizeBack runs, customize closes, and the
		// garage is shown with the index atGarageMenu.
		case MenuIndex.atCust_frm_Grg:
			CarCustomizeMenu.GetComponent<CarCustomizeMenu>().OnCustomizeBack();
			CarCustomizeMenu.SetActive(false);
			GarageMenu.SetActive(true);
			currentmenuindex = MenuIndex.atGarageMenu;
			break;
		case MenuIndex.atSilverExch:
			
			// Both exchange screens go back to the reward popup; that popup's own back then uses
			// recentmenuindex.
			SilverExchangeMenu.SetActive(false);
			VideoAddViewPopUp.SetActive(true);
			currentmenuindex = MenuIndex.atRewardMenu;
			break;
		case MenuIndex.atGoldExch:
			
			GoldExchangeMenu.SetActive(false);
			VideoAddViewPopUp.SetActive(true);
			currentmenuindex = MenuIndex.atRewardMenu;
			break;
		case MenuIndex.atCriminalMenu:
			CriminalMenu.SetActive(false);
			RaceSubMenu.SetActive(true);
			MostwantedMenu.SetActive(true);
			oponentmanager.isCriminalMenu = false;
			oponentmanager.ShowFileTimer();
			currentmenuindex = MenuIndex.atRaceSubMenu;
			break;
		case MenuIndex.atLocalStats:
			LocalStatMenu.SetActive(false);
			MainMenu.SetActive(true);
			currentmenuindex = MenuIndex.atMainMenu;
			break;
		// Closes the reward popup, re-enables Menues and restores the recorded screen. For
		// example, a recentmenuindex of atGrg_frm_Cust shows GarageMenu and makes the index
		// atGarageMenu, so the next back goes to the main menu rather than to customize.
		case MenuIndex.atRewardMenu:
			VideoAddViewPopUp.SetActive(false);
			Menues.SetActive(true);
			currentmenuindex = recentmenuindex;
			switch (currentmenuindex) {
				case MenuIndex.atMainMenu:
					MainMenu.SetActive(true);
					break;
				case MenuIndex.atPurchaseCarMenu:
					PurchaseCarMenu.SetActive(true);
					break;
				case MenuIndex.atCarUpgradeMenu:
					CarUpgradeMenu.SetActive(true);
					break;
				case MenuIndex.atRaceMenu:
					RaceMenu.SetActive(true);
					break;
				case MenuIndex.atRaceSubMenu:
					RaceSubMenu.SetActive(true);
					break;
				case MenuIndex.atStreetRaceMenu:
					StreetRaceMenu.SetActive(true);
					break;
				case MenuIndex.atMostWantedMenu:
					MostwantedMenu.SetActive(true);
					break;
				case MenuIndex.atRankingRaceMenu:
					RankingMenu.SetActive(true);
					break;
				case MenuIndex.atPowerPreActivated:
					PowerAlreadyActivatedPopUp.SetActive(true);
					break;	
				case MenuIndex.atGrg_frm_Cust:
					GarageMenu.SetActive(true);
					currentmenuindex = MenuIndex.atGarageMenu;
					break;
				case MenuIndex.atPur_frm_Cust:
					PurchaseCarMenu.SetActive(true);
					currentmenuindex = MenuIndex.atPurchaseCarMenu;
					break;
				// Both panels are enabled and the index becomes atCustomizeMenu, so the next back
				// runs the customize exit to the main menu.
				case MenuIndex.atCust_frm_Grg:
					CarCustomizeMenu.SetActive(true);
					GarageMenu.SetActive(true);
					currentmenuindex = MenuIndex.atCustomizeMenu;
					break;
			}
			break;
		// Back from an upgrade opened by the race flow reopens the boss race screen with the menu
		// camera and hides the other race sub-screens.
		case MenuIndex.atUpg_frm_Race:
			
			Rig_Cam.SetActive(false);
			Menu_Cam.SetActive (true);
			CarUpgradeMenu.SetActive (false);
			RaceMenu.SetActive (true);
			RaceSubMenu.SetActive(false);
			BossRaceMenu.SetActive(true);
			StreetRaceMenu.SetActive(false);
			MostwantedMenu.SetActive(false);
			RankingMenu.SetActive(false);
			RaceMenu.GetComponent<RaceMenuBehaviour>().ShowBossRaceMenu();
			currentmenuindex = MenuIndex.atBossRaceMenu;
			break;

		case MenuIndex.atBossRaceMenu:
			
			Rig_Cam.SetActive(false);
			Menu_Cam.SetActive (true);
			BossRaceMenu.SetActive(false);
			RaceSubMenu.SetActive(true);
			RaceMenu.GetComponent<RaceMenuBehaviour>().Diffi_Score_Prnt.SetActive(false);
			// Focus is reset to button 0 and the index becomes atRaceMenu, so a further back
			// closes the race menu and shows the main menu.
			RaceMenu.GetComponent<RaceMenuBehaviour>().focusedButtonID = 0;
			RaceMenu.GetComponent<RaceMenuBehaviour>().FocusButton();
			currentmenuindex = MenuIndex.atRaceMenu;
			break;

		// Garage reached from the boss race: the cars are cleared and the boss race screen is
		// rebuilt as in the atUpg_frm_Race case.
		case MenuIndex.atGrg_frm_BossRace:

			carmanager.Dis_Cars();
			GarageMenu.SetActive (false);
			Rig_Cam.SetActive (false);
			Menu_Cam.SetActive (true);
			RaceMenu.SetActive (true);
			RaceSubMenu.SetActive(false);
			BossRaceMenu.SetActive(true);
			RaceMenu.GetComponent<RaceMenuBehaviour>().ShowBossRaceMenu();
			StreetRaceMenu.SetActive(false);
			currentmenuindex = MenuIndex.atBossRaceMenu;
			break;

		case MenuIndex.atGrg_frm_RaceMenu:

			carmanager.Dis_Cars();
			GarageMenu.SetActive (false);
			Rig_Cam.SetActive (false);
			Menu_Cam.SetActive (true);
			RaceMenu.SetActive (true);
			// The index goes to atRaceSubMenu, whose back hides the race sub-screens and shows the
			// main menu.
			currentmenuindex = MenuIndex.atRaceSubMenu;
			break;

		
		}

	}
	//--------------Back to previous Menu----------------
	public void PopUpBackReindexing ()
	{
		switch (currentmenuindex) 
		{
		// Restores the index recorded before the out-of-coins popup opened. QuickBoostPopUp is
		// switched off and on again, which runs its disable and enable callbacks once more, and
		// then the coins popup is closed.
		case MenuIndex.atNoCoins_frm_Quickboost:

			currentmenuindex = recentmenuindex;
			QuickBoostPopUp.SetActive(false);
			QuickBoostPopUp.SetActive(true);
			OutOfCOinsPopUp.SetActive(false);
			break;
		}
	}
	//-----------Toggle to on and off buttons -------------
	public void QuitGame ()
	{
		// Only asks the notification scheduler to reschedule its notifications.
		Sch_Notifications.ReScheduleNow ();
	}
	public void RejectQuitButton ()
	{
		QuitGamePopUp.SetActive (false);
	}
	public void MoreButtonPressed (){}
	public void MoreMenuBackPressed (){}
	public void OptionPressed (){}
	public void OptionBackPressed (){}
	//------------FB Or PlayStore----------
	public void VisitFacebook ()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleStudio/");
	}
	public void VisitPlayStore ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}
	//-------------Local profile Stats--------------
	public void ShowLocalStats ()
	{
		// The stats screen opens with the menu camera, and GameData.ShowLocalStats fills it after
		// the panel is active.
		MainMenu.SetActive (false);
		Rig_Cam.SetActive (false);
		Menu_Cam.SetActive (true);
		LocalStatMenu.SetActive (true);
		currentmenuindex = MenuIndex.atLocalStats;
		datamanager.ShowLocalStats ();

	}
	//------------Toggle of Audio----------------
	public void FxTweak ()
	{
		// AudioManager flips its own setting and the local copy taken in Start is flipped here as
		// well, so the icons rely on both having started equal.
		audiomanager.FxTweak ();
		if (isFX == true) 
		{
			isFX = false;
			SoundOff.SetActive(true);
			SoundOn.SetActive(false);
		}
		
		else 
		{
			isFX = true;
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
	}
	public void MusicTweak ()
	{
		// Same pattern as FxTweak, applied to the music flag and its On/Off icons.
		audiomanager.MusicTweak ();
		if (isMusic == true) 
		{
			isMusic = false;
			MusicOff.SetActive(true);
			MusicOn.SetActive(false);
		}
		else 
		{
			isMusic = true;
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
		}

	}
	//--------------1st time in game to garage menu---------------
	public void ToGarage ()
	{
		// Storing 1 ends the assistant loop in Start; later starts go to the main menu or the race
		// menu.
		PlayerPrefs.SetInt ("isAssistantAppeared", 1);
		Assistant_1st_Menu.SetActive (false);
		Rig_Cam.SetActive (false);
		Menu_Cam.SetActive (true);
		carmanager.Dis_Cars ();
		TopBar.SetActive (true);
		// ShowGarage sets the index to atGarageMenu, and recentmenuindex is then set to the main
		// menu for the reward popup to return to.
		ShowGarage ();
		recentmenuindex = MenuIndex.atMainMenu;
		Sch_Notifications.SendMessage ("DelayNotificationRead");
	}
	//----------Upgrade menu comes in play when called from GarageMenu.cs------------
	public void ShowUpgradesMenu ()
	{
		CarsMenu.SetActive (false);
		CarUpgradeMenu.SetActive (true);
		// Opening upgrades from the showroom or the garage records that origin in
		// currentmenuindex; from anywhere else the index is left alone and recentmenuindex becomes
		// atCarUpgradeMenu.
		if (currentmenuindex == MenuIndex.atShowRoom) 
		{
			currentmenuindex = MenuIndex.atUpg_frm_Showroom;
		} 
		
		else if (currentmenuindex == MenuIndex.atGarageMenu) 
		{
			currentmenuindex = MenuIndex.atUpg_frm_Grg;
		}

		else
		{
			recentmenuindex = MenuIndex.atCarUpgradeMenu;
		}
	}
	/// <summary>
	/// The garage and the dealer both use CarsMenu and Rig_Cam with the menu camera off; they
	/// differ in which child of PurchaseCarMenu is visible and which index they set.
	/// </summary>
	public void ShowGarage ()
	{
		MainMenu.SetActive (false);
		CarsMenu.SetActive (true);
		Menu_Cam.SetActive (false);
		Rig_Cam.SetActive (true);
		CarsMenu.GetComponent<PurchaseCarMenu> ().CustomizationMenu.SetActive (false);
		CarsMenu.GetComponent<PurchaseCarMenu> ().CarShowCaseMenu.SetActive (false);
		CarsMenu.GetComponent<PurchaseCarMenu> ().GarageMenu.SetActive (true);
		// ShowGarageMenu refreshes the garage before its buttons and car details are shown.
		GarageMenuChild.GetComponent<GarageMenu> ().ShowGarageMenu ();
		CarsMenu.GetComponent<PurchaseCarMenu> ().MenuButtons.SetActive (true);
		GarageMenuChild.GetComponent<GarageMenu> ().myCarDetails.SetActive (true);
		currentmenuindex = MenuIndex.atGarageMenu;
	}
		//-------Cars Dealer --------
	public void ShowCarDealer ()
	{
		MainMenu.SetActive (false);
		CarsMenu.SetActive (true);
		Menu_Cam.SetActive (false);
		Rig_Cam.SetActive (true);
		CarsMenu.GetComponent<PurchaseCarMenu> ().GarageMenu.SetActive (false);
		CarsMenu.GetComponent<PurchaseCarMenu> ().CustomizationMenu.SetActive (false);
		CarsMenu.GetComponent<PurchaseCarMenu> ().CarShowCaseMenu.SetActive (true);
		CarsMenu.GetComponent<PurchaseCarMenu> ().MenuButtons.SetActive (true);
		// ShowRoom_Menu runs after CarShowCaseMenu is enabled; the index atShowRoom is the value
		// that BackButton and ShowUpgradesMenu check.
		CarsMenu.GetComponent<PurchaseCarMenu> ().ShowRoom_Menu ();
		CarsMenu.GetComponent<PurchaseCarMenu> ().myCarDetails.SetActive (true);
		currentmenuindex = MenuIndex.atShowRoom;
	}

}

/*
 * Routes a clicked menu button to the screen it opens, based on the mybutton value set on each
 * button instance. Awake caches the shared MenuManager by tag. OnClick then switches cameras and
 * hands the target panel to the MyBehaviour component on MyRtPrnt_MainMen to display. For race
 * screens it also calls into RaceMenuBehaviour, and it records currentmenuindex and
 * recentmenuindex on the MenuManager. The race sub-buttons reach panels through both the racemenu
 * field and MenuManager.RaceMenu, so both must refer to valid objects.
 */
using UnityEngine;

public class GameButtonBehaviour : MonoBehaviour {

	public MenuManager menumanager;
	public int myID;
	public GameObject MyParent;
	/// <summary>
	/// Unity stores an enum field by its underlying number, so inserting or reordering members here
	/// changes which action already configured buttons perform.
	/// </summary>
	public enum MyButton
	{
		PurchaseCar, Cutomize, MyCar, Upgrade, Race, BossRace, MostWanted, QuickBoost, RankingRace, StreetRace
	}
	public MyButton mybutton;
	public GameObject MyRtPrnt_MainMen,ButtonFX;
	/// <summary>
	/// Assigned in the inspector. It is used directly by the BossRace, StreetRace, RankingRace and
	/// MostWanted cases and by Disable_MenuDifficulity, separately from the RaceMenuBehaviour
	/// fetched from menumanager.RaceMenu.
	/// </summary>
	public RaceMenuBehaviour racemenu;
	void Awake(){
		
		// An object tagged "MenuManager" must exist when this Awake runs. FindGameObjectWithTag
		// returns null otherwise, and GetComponent throws.
		menumanager = GameObject.FindGameObjectWithTag ("MenuManager").GetComponent<MenuManager> ();
	}
	/// <summary>
	/// Every member of MyButton has a case below, so a new member needs a new case here or its
	/// click does nothing.
	/// </summary>
	void OnClick(){
		switch (mybutton) {
			
			case MyButton.Race:
				// Only one of the two cameras is left active: the rig camera for Cutomize and
				// PurchaseCar, the menu camera for Race, MyCar, Upgrade and BossRace. The other
				// cases leave the cameras as they are.
				menumanager.Rig_Cam.SetActive(false);
				menumanager.Menu_Cam.SetActive(true);
				// The content must be assigned before DisplayContents, which is what shows it; the
				// street race focus is applied only after the panel is displayed.
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().MyContentsToDisplay=menumanager.MenuRace;
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().DisplayContents();
				menumanager.MenuRace.GetComponent<RaceMenuBehaviour>().StreetRaceMenuFocus();
				
				menumanager.currentmenuindex=MenuIndex.atRaceMenu;
				menumanager.recentmenuindex=MenuIndex.atMainMenu;

				break;
			case MyButton.Cutomize:
				menumanager.Menu_Cam.SetActive(false);
				menumanager.Rig_Cam.SetActive(true);
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().MyContentsToDisplay=menumanager.CarCustomizeMenu;
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().DisplayContents();
				menumanager.currentmenuindex=MenuIndex.atCustomizeMenu;
				menumanager.recentmenuindex=MenuIndex.atMainMenu;

				break;
			case MyButton.MyCar:

				menumanager.Rig_Cam.SetActive(false);
				menumanager.Menu_Cam.SetActive(true);
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().MyContentsToDisplay=menumanager.GarageMenu;
				// Requires an object tagged CarManager. Dis_Cars runs after the garage panel is
				// chosen but before it is displayed.
				GameObject.FindGameObjectWithTag("CarManager").GetComponent<CarsManager>().Dis_Cars();
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().DisplayContents();
				menumanager.currentmenuindex=MenuIndex.atGarageMenu;
				menumanager.recentmenuindex=MenuIndex.atMainMenu;
				
				break;
			case MyButton.Upgrade:
				menumanager.Menu_Cam.SetActive(true);
				menumanager.Rig_Cam.SetActive(false);
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().MyContentsToDisplay=menumanager.CarUpgradeMenu;
				GameObject.FindGameObjectWithTag("CarManager").GetComponent<CarsManager>().Dis_Cars();
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().DisplayContents();
				menumanager.currentmenuindex=MenuIndex.atCarUpgradeMenu;
			break;
			case MyButton.PurchaseCar:
				menumanager.Menu_Cam.SetActive(false);
				menumanager.Rig_Cam.SetActive(true);
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().MyContentsToDisplay=menumanager.PurchaseCarMenu;
				MyRtPrnt_MainMen.GetComponent<MyBehaviour>().DisplayContents();
				menumanager.currentmenuindex=MenuIndex.atPurchaseCarMenu;
				menumanager.recentmenuindex=MenuIndex.atMainMenu;				
			break;
			case MyButton.BossRace:
				menumanager.Rig_Cam.SetActive(false);
				menumanager.Menu_Cam.SetActive(true);
				// Hides the other race panels first, so only the boss panels remain visible when
				// ShowBossRaceMenu runs.
				menumanager.RaceSubMenu.SetActive(false);
				menumanager.MostwantedMenu.SetActive(false);
				menumanager.RankingMenu.SetActive(false);
				menumanager.StreetRaceMenu.SetActive(false);
				racemenu.BossBattleMenu.SetActive(true);
				menumanager.BossRaceMenu.SetActive(true);

				menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().ShowBossRaceMenu();
				menumanager.currentmenuindex=MenuIndex.atBossRaceMenu;
			break;
			case MyButton.StreetRace:
				// The three race sub-mode buttons share this pattern. They hide the MenuManager's
				// mode panels, enable the chosen panel on racemenu and call that mode's
				// RaceMenuBehaviour method. They then mark atRaceSubMenu without changing the
				// cameras.
				menumanager.MostwantedMenu.SetActive(false);
				menumanager.RankingMenu.SetActive(false);
				menumanager.StreetRaceMenu.SetActive(false);
				racemenu.StreetRaceMenu.SetActive(true);
				racemenu.SetSeasonsRanking();
				menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().PlayStreetRace();
				menumanager.currentmenuindex=MenuIndex.atRaceSubMenu;
				break;
			case MyButton.RankingRace:
				menumanager.MostwantedMenu.SetActive(false);
				menumanager.RankingMenu.SetActive(false);
				menumanager.StreetRaceMenu.SetActive(false);
				racemenu.RankingRaceMenu.SetActive(true);
				
				racemenu.showRankingRaceMenu();
				menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().PlayRankingRace();
				menumanager.currentmenuindex=MenuIndex.atRaceSubMenu;
			break;
			case MyButton.MostWanted:
				menumanager.MostwantedMenu.SetActive(false);
				menumanager.RankingMenu.SetActive(false);
				menumanager.StreetRaceMenu.SetActive(false);
				racemenu.Diffi_Score_Prnt.SetActive(false);
				racemenu.ShowFileTimer();

				menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().ShowMostwantedCriminal();
				menumanager.currentmenuindex=MenuIndex.atRaceSubMenu;
				break;
			case MyButton.QuickBoost:
				// A positive stored P_PowerBonus count opens PowerAlreadyActivatedPopUp and shows
				// the count in Racesleft, so a count of 3 shows "3". A zero or missing key, for
				// which GetInt returns 0, opens QuickBoostPopUp instead.
				if(PlayerPrefs.GetInt("P_PowerBonus")>0){
					menumanager.PowerAlreadyActivatedPopUp.SetActive(true);
					menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().Racesleft.text=string.Empty+PlayerPrefs.GetInt("P_PowerBonus");
					menumanager.currentmenuindex=MenuIndex.atBoostActivated;
				}
				else{
				menumanager.QuickBoostPopUp.SetActive(true);
				menumanager.currentmenuindex=MenuIndex.atQuickBoost;
				menumanager.recentmenuindex=MenuIndex.atRaceMenu;
				}
			break;
		}
	}
	/// <summary>
	/// Hides all four _N_lvl_hurdle objects on racemenu, levels 0 through 3.
	/// </summary>
	void Disable_MenuDifficulity(){
		 racemenu._0_lvl_hurdle.SetActive(false);
		 racemenu._1_lvl_hurdle.SetActive(false);
		 racemenu._2_lvl_hurdle.SetActive(false);
		 racemenu._3_lvl_hurdle.SetActive(false);
	}
}

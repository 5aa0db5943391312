/*
 * On click, saves the current menu index as the previous one, hides cars, menus, the top bar, the
 * rig camera and the quick boost popup, then shows the menu camera and the video reward popup. The
 * two branches share that work. The only difference is that a click from the no-coins quick boost
 * menu, outside the top bar, also changes the current index.
 */
using UnityEngine;

public class FreeRewardbehaviour : MonoBehaviour
{
	public MenuManager menumanager;
	public CarsManager carsmanager;
	public bool isTopBar;
	
	void OnClick ()
	{
		menumanager .recentmenuindex = menumanager.currentmenuindex;
		if(menumanager.currentmenuindex != MenuIndex.atNoCoins_frm_Quickboost){
		carsmanager.Dis_Cars();
		menumanager.Menues.SetActive(false);
		menumanager.TopBar.SetActive(false);
		menumanager.Rig_Cam.SetActive(false);
		menumanager.QuickBoostPopUp.SetActive(false);
		menumanager.Menu_Cam.SetActive(true);
			menumanager.VideoAddViewPopUp.SetActive(true);
		}else{
			// The top bar version keeps the no-coins index; any other button marks the menu as the
			// reward screen opened from quick boost.
			if(!isTopBar){
				menumanager.currentmenuindex = MenuIndex.atRwrd_from_QuickBoost;
			}
			carsmanager.Dis_Cars();
			menumanager.Menues.SetActive(false);
			menumanager.TopBar.SetActive(false);
			menumanager.Rig_Cam.SetActive(false);
			menumanager.QuickBoostPopUp.SetActive(false);
			menumanager.Menu_Cam.SetActive(true);
			menumanager.VideoAddViewPopUp.SetActive(true);
		}
		
	}
}

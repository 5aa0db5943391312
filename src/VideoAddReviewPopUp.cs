/*
 * Runs the rewarded-video popup. On enable it hides the out-of-coins popup, finds the ad manager
 * by tag, and sets the gold and silver reward buttons from ad availability and the stored game
 * count. Gold needs an ad and at least five counted games, while silver needs only an ad. Starting
 * the gold video resets the count to 1. The other methods swap between the exchange and
 * reward-collected panels, and GoBack restores the menu that led here.
 */
using UnityEngine;
using System.Collections;

public class VideoAddReviewPopUp : MonoBehaviour
{
	public	GameObject MyContent;
	public GameData datamanager;

	public MenuManager menumanager;
	public GameObject Menus;
	public GameObject GoldCollected;
	public GameObject GoldNotCollected;
	public GameObject GoldRewardButton;
	public GameObject SilverRewardButton;
	public GameObject GoldButtonBlocker;
	public GameObject SilverButtonBlocker;
	public System.DateTime CollectedDate;
	public AddManager adManager;
	public GameObject VideoAvaileDes;
	public GameObject VideoNotAvailDes;
	bool IsAdvAvailable;
	public	GameObject RewardMenu;
	public	GameObject RewardCollectedMenu;
	public GameObject GoldIcon;
	public GameObject SilverIcon;
	public UILabel CoinLabel;
	int GameCount;

	void OnEnable ()
	{
		MyContent.SetActive (true);	
		menumanager.OutOfCOinsPopUp.SetActive (false);
		// adManager is looked up before ShowContent runs, because ShowContent calls it straight
		// away.
		adManager = GameObject.FindWithTag ("AdManager").GetComponent<AddManager> ();
		ShowContent ();
	}

	/// <summary>
	/// Shows the collected coin count with either the gold or the silver icon.
	/// </summary>
	public void ShowRewardCollected (bool isGold, int Coins)
	{
		RewardMenu.SetActive (false);
		RewardCollectedMenu.SetActive (true);
		CoinLabel.text = "" + Coins;
		if (isGold) {
			SilverIcon.SetActive (false);
			GoldIcon.SetActive (true);
		} else {
			GoldIcon.SetActive (false);
			SilverIcon.SetActive (true);
		}
	}

	public void RewardCollectedBack ()
	{
		RewardCollectedMenu.SetActive (false);
		RewardMenu.SetActive (true);	
	}

	public void ShowContent ()
	{
			
		if (PlayerPrefs.HasKey ("GameCount")) {
			GameCount = PlayerPrefs.GetInt ("GameCount");
		} else {
			PlayerPrefs.SetInt ("GameCount", 1);
			GameCount = PlayerPrefs.GetInt ("GameCount");
		}
		// Sets both buttons from ad availability only. The GameCount block below then overrides
		// the gold button.
		if (adManager.CheckAdvertisment ()) {
			IsAdvAvailable = true;
			VideoNotAvailDes.SetActive (false);
			VideoAvaileDes.SetActive (true);
			SilverButtonBlocker.SetActive (false);
			GoldButtonBlocker.SetActive (false);
			GoldRewardButton.GetComponent<UIButton> ().isEnabled = true;
			SilverRewardButton.GetComponent<UIButton> ().isEnabled = true;
		} else {
			IsAdvAvailable = false;
			SilverButtonBlocker.SetActive (true);
			GoldButtonBlocker.SetActive (true);
			VideoAvaileDes.SetActive (false);
			VideoNotAvailDes.SetActive (true);
			GoldRewardButton.GetComponent<UIButton> ().isEnabled = false;
			SilverRewardButton.GetComponent<UIButton> ().isEnabled = false;
		}

		// Example: an ad is available and the count is 7, so gold is enabled. With the count at 3,
		// gold stays blocked while silver is enabled.
		if (GameCount >= 5) {
			GoldCollected.SetActive (false);
			GoldNotCollected.SetActive (true);
			if (IsAdvAvailable) {
				GoldButtonBlocker.SetActive (false);
				GoldRewardButton.GetComponent<UIButton> ().isEnabled = true;
			} else {
				GoldButtonBlocker.SetActive (true);
				GoldRewardButton.GetComponent<UIButton> ().isEnabled = false;
			}
		} else { 
			
			GoldNotCollected.SetActive (false);
			GoldCollected.SetActive (true);
			GoldButtonBlocker.SetActive (true);
			GoldRewardButton.GetComponent<UIButton> ().isEnabled = false;
		}
	}

	public void ShowGoldExchangeMenu ()
	{
		MyContent.SetActive (false);		
		menumanager.Menues.SetActive (false);
		menumanager.TopBar.SetActive (false);
		menumanager.GoldExchangeMenu.SetActive (true);
		// DelayOff hides this popup 0.1 s after the exchange menu is shown.
		StartCoroutine (DelayOff ());
	}

	public void ShowGoldRewardVideo ()
	{
		adManager.ShowUnityRewrdedVideo (true);
		// After this reset, the next ShowContent sees a count of 1 and blocks gold until
		// ReScheduleNow counts back up to 5.
		PlayerPrefs.SetInt ("GameCount", 1);
		GameCount = 1;
	}

	public void ShowSilverExchangeMenu ()
	{
		MyContent.SetActive (false);		
		menumanager.Menues.SetActive (false);
		menumanager.TopBar.SetActive (false);
		menumanager.SilverExchangeMenu.SetActive (true);
		StartCoroutine (DelayOff ());
	}

	public void ShowSilverRewardVideo ()
	{
		adManager.ShowUnityRewrdedVideo (false);
	}

	public void GoBack ()
	{
		menumanager.Menues.SetActive (true);
		menumanager.TopBar.SetActive (true);
		// Most cases rely only on Menues and TopBar being enabled above. Just the boss race,
		// quick-boost reward and criminal menu cases restore submenus.
		switch (menumanager.currentmenuindex) {
		case MenuIndex.atMainMenu:
			break;
		case MenuIndex.atPurchaseCarMenu:
			break;
		case MenuIndex.atPur_frm_Cust:
			break;
		case MenuIndex.atCarUpgradeMenu:
			break;
		case MenuIndex.atGarageMenu:
			break;
		case MenuIndex.atCust_frm_Grg:
			break;
		case MenuIndex.atCustomizeMenu:
			break;
		case MenuIndex.atGrg_frm_Cust:
			break;
		case MenuIndex.atRaceSubMenu:
			break;
		case MenuIndex.atBossRaceMenu:
			menumanager.RaceMenu.SetActive (true);
			menumanager.StreetRaceMenu.SetActive (false);
			menumanager.RaceSubMenu.SetActive (false);
			menumanager.BossRaceMenu.SetActive (true);
			break;
		case MenuIndex.atRaceMenu:
			break;
		case MenuIndex.atRwrd_from_QuickBoost:
			menumanager.Menues.SetActive (true);
			menumanager.RaceMenu.SetActive (true);
			// Returning from the quick-boost reward moves the index on to the race menu.
			menumanager.currentmenuindex = MenuIndex.atRaceMenu;
			break;
		case MenuIndex.atCriminalMenu:
			menumanager.Menues.SetActive (true);
			menumanager.RaceSubMenu.SetActive (false);
			menumanager.StreetRaceMenu.SetActive (false);
			menumanager.RaceMenu.GetComponent<RaceMenuBehaviour> ().Diffi_Score_Prnt.SetActive (false);
			menumanager.CriminalMenu.SetActive (true);
			menumanager.currentmenuindex = MenuIndex.atCriminalMenu;
			break;
		}
		// The popup turns itself off only after the target menu is restored.
		gameObject.SetActive (false);
	}

	public IEnumerator DelayOff ()
	{
		yield return new WaitForSeconds (0.1f);
		gameObject.SetActive (false);
	}
}

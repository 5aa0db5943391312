using UnityEngine;

public class QuickBoostButtonBehaviour : MonoBehaviour
{
	public GameData datamanager;
	public MenuManager menumanager;
	public GameObject MyRootParent; // this is the quickbooster popup window
	public int MyGoldCOins;
	public int MyRacesPowerUp; // this is the number of races power to get
	
	public void OnClick()
	{
		// An exact gold balance is enough.
		if(datamanager.CurrentGoldCoins >= MyGoldCOins)
		{
			datamanager.decGold(MyGoldCOins);
			QuickbootPressed();
		}
		else 
		{
			menumanager.QuickBoostPopUp.SetActive(false);
			menumanager.OutOfCOinsPopUp.SetActive(true);
			// Both indexes are set so leaving the out-of-coins popup returns to the quick boost
			// popup.
			menumanager.currentmenuindex = MenuIndex.atNoCoins_frm_Quickboost ;
			menumanager.recentmenuindex = MenuIndex.atQuickBoost;
		}
	}


	public void QuickbootPressed()
	{
		// Replaces any remaining power bonus count rather than adding to it. UserPrefRead then
		// loads the new value.
		PlayerPrefs.SetInt(datamanager.PowerBonusCountPref, MyRacesPowerUp);
		datamanager.UserPrefRead();
		MyRootParent.GetComponent<MyBehaviour>().DisplayContents();// this is here to close the quikc booster root popup
	}
}

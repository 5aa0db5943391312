/*
 * Exchanges coins between the gold and silver balances held in GameData and toggles the panels
 * around them. An exchange first checks the balance being spent. It then adjusts both balances,
 * calls UpdateScore, plays a coin sound and swaps MyContent for a popup showing what was received.
 * ExchangedPopUPBack undoes that swap.
 */
using UnityEngine;
using System.Collections;

public class OfferManager : MonoBehaviour {
	public MenuManager menumanager;
	public GameData datamanager;
	public GameObject OutofCoinsWarning;
	public AudioManager audiomanager;
	public GameObject CoinsCollectedPopUP;
	public GameObject Gold;
	public GameObject Silver;
	public UILabel Coins;
	public GameObject MyContent;
	private void OnEnable() {
		audiomanager =  GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();
		MyContent.SetActive (true);
	}
	/// <summary>
	/// Spends gold and credits silver; a balance equal to the price is enough. For example, holding
	/// 10 gold at a price of 10 leaves 0 gold.
	/// </summary>
	public void GoldToSilverExchange(int gold,int silvercoin) {
		if (datamanager.CurrentGoldCoins >= gold) {
			datamanager.CurrentGoldCoins = datamanager.CurrentGoldCoins-gold;
			datamanager.CurrentCoins = datamanager.CurrentCoins+silvercoin;
			datamanager.UpdateScore ();
			audiomanager.PlayCoins (0.15f);
			showExchangedPopUP(false, silvercoin);
		} else {
			OutofCoinsWarning.SetActive (true);
		}

	}
	/// <summary>
	/// isGold picks the icon, and the amount shown is the one credited.
	/// </summary>
	public void showExchangedPopUP(bool isGold, int ExchangedCoins) {
		MyContent.SetActive (false);
		CoinsCollectedPopUP.SetActive (true);
		if (isGold) {
			Gold.SetActive (true);
			Silver.SetActive (false);
		} else {
			Gold.SetActive (false);
			Silver.SetActive (true);
		}
		Coins.text = ""+ExchangedCoins;
	}
	public void ExchangedPopUPBack() {
		CoinsCollectedPopUP.SetActive (false);
		MyContent.SetActive (true);
	}
	/// <summary>
	/// Mirror of the gold exchange: silver is checked and spent, gold is credited, and the popup
	/// shows the gold icon.
	/// </summary>
	public void SilverToGoldExchange(int gold,int silvercoin) {
		if (datamanager.CurrentCoins >= silvercoin) {
			datamanager.CurrentGoldCoins = datamanager.CurrentGoldCoins + gold;
			datamanager.CurrentCoins = datamanager.CurrentCoins - silvercoin;
			datamanager.UpdateScore ();
			audiomanager.PlayCoins (0.15f);
			showExchangedPopUP(true, gold);
		} else {
			OutofCoinsWarning.SetActive (true);
		}
	}
	/// <summary>
	/// Hides the content and shows the menu's video popup and menu camera, then deactivates this
	/// object 0.1 seconds later through DelayOff.
	/// </summary>
	public void GoBack(){
		MyContent.SetActive (false);
		menumanager.VideoAddViewPopUp.SetActive (true);
		menumanager.Rig_Cam.SetActive (false);
		menumanager.Menu_Cam.SetActive (true);
		StartCoroutine(DelayOff());

	}
	public IEnumerator DelayOff(){
		yield return new WaitForSeconds (0.1f);
		gameObject.SetActive (false);
	}
}

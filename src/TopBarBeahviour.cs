/*
 * Keeps the menu top bar in step with player data. On enable it shows the gold notification once
 * five or more games are counted in PlayerPrefs. ReadUserData copies car, level and currency
 * values from CarsManager and GameData, then AssignUserData writes them to labels and picks the
 * level marker.
 */
using UnityEngine;
using System.Collections;

public class TopBarBeahviour : MonoBehaviour
{
	/// <summary>
	/// ReadUserData reads from this field, not from datamanager below.
	/// </summary>
	public GameData DataManager;
	//All main menu player Details that should be fetched from GamameData scripts
	public string PlayerCurrentCarName;
	public int PlayerCurrentCarScore;
	public int PlayerLevel;
	public int Coins;
	public int GoldCoins;
	public GameObject PlayerCarNameLabel;
	public GameObject PlayerCarScoreLabel;
	public GameObject[] levelselection;
	public UILabel CoinsLabel;
	public UILabel GoldCoinsLabel;

	public GameData datamanager;
	public CarsManager carmanager;
	public int GameCount;
	public GameObject GoldNotification;

	void OnEnable ()
	{
		ShowGoldNotification ();
	}

	public void ShowGoldNotification ()
	{
		// A missing GameCount is seeded with 1, as in VideoAddReviewPopUp. ReScheduleNow adds one
		// to it, and the gold reward video resets it to 1.
		if (PlayerPrefs.HasKey ("GameCount")) {
			GameCount = PlayerPrefs.GetInt ("GameCount");
		} else {
			PlayerPrefs.SetInt ("GameCount", 1);
			GameCount = PlayerPrefs.GetInt ("GameCount");
		}
		if (GameCount >= 5) {
			
			// Looked up by tag only while the field is unset.
			if (GoldNotification == null) {
				GoldNotification = GameObject.FindWithTag ("Gold");
			}
			GoldNotification.SetActive (true);
		} else {
			if (GoldNotification == null) {
				GoldNotification = GameObject.FindWithTag ("Gold");
			}
			GoldNotification.SetActive (false);
		}
	}

	public void ReadUserData ()
	{
		PlayerCurrentCarName = carmanager.C_CarName;
		PlayerCurrentCarScore = carmanager.C_CarScore;
		PlayerLevel = DataManager.PlayerCurrentLevel;
		Coins = DataManager.CurrentCoins;
		GoldCoins = DataManager.CurrentGoldCoins;
		AssignUserData ();
	}

	public void AssignUserData ()
	{
		PlayerCarNameLabel.GetComponent<UILabel> ().text = PlayerCurrentCarName;
		PlayerCarScoreLabel.GetComponent<UILabel> ().text = "" + PlayerCurrentCarScore;

		for (int i = 0; i < levelselection.Length; i++) {
			levelselection [i].SetActive (false);
		}

		// Level 1 shows levelselection[0]. Level 0 or below leaves every marker hidden.
		if (PlayerLevel > 0) {
			levelselection [PlayerLevel - 1].SetActive (true);
		}

		CoinsLabel.text = "" + Coins;
		GoldCoinsLabel.text = "" + GoldCoins;
	}

	public IEnumerator DelayTask ()
	{
		yield return new WaitForSeconds (1f);
		ReadUserData ();//Delay otherwise the OMGtransitions will Interup the Transitions
		AssignUserData ();
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Fills the post-race summary and pays gold rewards; Continue stores coins, gold and race progress
/// before returning to the garage.
/// </summary>
public class Summary : MonoBehaviour
{
	public UILabel PlayeCarCategory;
	public UILabel EnemyCarCategory;
	public UILabel PlayerCarName;
	public UILabel EnemyCarName;
	public UILabel PlayerCarScore;
	public UILabel EnemyCarScore;
	public GameObject PlayerWin;
	public GameObject EnemyWin;
	public GameObject[] RewardCoinsGO;

	public UILabel VinylReward;
	public UILabel RaceReward;
	public UILabel PerfectShift;
	public UILabel PerfectStart;
	public UILabel GoldReward;
	public UILabel OverallReward;
	public GameObject[] PlayerCars;
	public GameObject[] CopCars;
	public GameObject GameEndUI;
	public GameObject RetryButton;
	public GameObject BestTimeObject;
	public GameObject GoldCollectedObject;
	public int Gold;
	bool isdone = false;
	int temp = 0;
	bool GoldAppear;

	void OnEnable ()
	{
		GameEndUI.SetActive (false);
		if (MissionManager.isRaceWon) {
			EnemyWin.SetActive (false);
			PlayerWin.SetActive (true);
			int tempint = 0;
			if (MissionManager.isPerfectStart) {
				tempint = 30;
			}
			// Example: vinyl 100, race 200, 3 perfect shifts and a perfect start give
			// 100+200+45+30 = 375.
			MissionManager.OverallScore = MissionManager.VinylReward + MissionManager.RaceReward + MissionManager.perfectShifts * 15 + tempint;
			RetryButton.SetActive (false);
	
			if (MissionManager.isBestTime) {
				StartCoroutine (DelayEnable (2f, BestTimeObject));
				// Cleared here so the best-time banner shows only for this race.
				MissionManager.isBestTime = false;
				tempint = PlayerPrefs.GetInt ("Gold");
				Gold = Gold + 3 + MissionManager.GoldReward;
				PlayerPrefs.SetInt ("Gold", tempint + Gold);
				// Marks the gold pop-up as scheduled so the branch below does not schedule it
				// again; reset after both branches.
				GoldAppear = true;
				StartCoroutine (DelayEnable (3.5f, GoldCollectedObject));
			}
			if (MissionManager.isGoldReward) {
				tempint = PlayerPrefs.GetInt ("Gold");
				Gold = Gold + 1 + MissionManager.GoldReward;
				PlayerPrefs.SetInt ("Gold", tempint + 1 + MissionManager.GoldReward);
				if (!GoldAppear) {
					StartCoroutine (DelayEnable (3.5f, GoldCollectedObject));
				}
				MissionManager.isGoldReward = false;
			}
			GoldAppear = false;
				
		} else {
			EnemyWin.SetActive (true);
			PlayerWin.SetActive (false);
			
			temp = 0;
			if (MissionManager.isPerfectStart) {
				temp = 30;
			}
			// A loss pays only for shifts and start, e.g. 2 shifts without a perfect start give
			// 30.
			MissionManager.OverallScore = MissionManager.perfectShifts * 15 + temp;
			RetryButton.SetActive (true);
			
		}
 
			
		PlayerCarName.text = "" + MissionManager.PlayerCarName;
		PlayerCarScore.text = "" + MissionManager.PlayerCarScore;
		PlayeCarCategory.text = MissionManager.PlayerCarCategory;
		EnemyCarName.text = "" + MissionManager.EnemyCarName;
		EnemyCarScore.text = "" + MissionManager.EnemyCarScore;
		EnemyCarCategory.text = "" + MissionManager.EnemyCarCategory;
		for (int i = 0; i < RewardCoinsGO.Length; i++) {
			RewardCoinsGO [i].SetActive (true);
		}
		if (MissionManager.RaceType == "MostWanted") {
			// SelectedSeason counts from 1, PlayerIndex from 0.
			CopCars [MissionManager.SelectedSeason - 1].SetActive (true);
		} else {
			PlayerCars [MissionManager.PlayerIndex].SetActive (true);
		}
			
	}

	public IEnumerator DelayEnable (float delay, GameObject Obj)
	{
		yield return new WaitForSeconds (delay);
		Obj.SetActive (true);
	}

	public void Continue ()
	{
		
		float temp = PlayerPrefs.GetFloat ("DistanceTravel");
		// Added after every race, won or lost.
		PlayerPrefs.SetFloat ("DistanceTravel", temp + 0.8046f);
		int tempCoins = PlayerPrefs.GetInt ("Coins");
		PlayerPrefs.SetInt ("Coins", tempCoins + MissionManager.OverallScore);
		tempCoins = PlayerPrefs.GetInt ("Gold");
		PlayerPrefs.SetInt ("Gold", tempCoins + MissionManager.GoldReward);
		
		if (MissionManager.RaceType == "MostWanted" && MissionManager.isRaceWon) {
			PlayerPrefs.SetInt (MissionManager.EnemyIndex + "_isCriminalBusted", 1);
			// Stored as a ToBinary string, the same format ScheduleNotifications parses.
			PlayerPrefs.SetString (MissionManager.EnemyIndex + "_CriminalBustedTime", System.DateTime.Now.ToBinary ().ToString ());
			PlayerPrefs.SetInt ("CurrentCriminalId", MissionManager.EnemyIndex + 1);
		}
		if (MissionManager.RaceType == "BossRace" && MissionManager.isRaceWon) {
			PlayerPrefs.SetInt ("isLevel_" + MissionManager.PlayerLevel + "_Boss_" + MissionManager.CurrentOponent + "_Beated", 1);
			tempCoins = 0;
			tempCoins = PlayerPrefs.GetInt ("Level_" + MissionManager.PlayerLevel + "_CurrentOponent");
			// Opponents advance up to 9; beating opponent 9 finishes the level instead, and season
			// 3 does not raise CurrentLevel.
			if (tempCoins != 9) {
				PlayerPrefs.SetInt ("Level_" + MissionManager.PlayerLevel + "_CurrentOponent", tempCoins + 1);
			} else {
				PlayerPrefs.SetInt ("isLevel_" + MissionManager.PlayerLevel + "_finished", 1);
				if (MissionManager.SelectedSeason != 3) {
					int C_level = PlayerPrefs.GetInt ("CurrentLevel");
					PlayerPrefs.SetInt ("CurrentLevel", C_level + 1);
				}
			}
		}

		if (MissionManager.RaceType == "RankingRace" && MissionManager.isRaceWon) {
			tempCoins = 0;
			tempCoins = PlayerPrefs.GetInt ("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel");
			PlayerPrefs.SetInt ("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel", tempCoins - 1);
			PlayerPrefs.SetInt ("isRankingtRacePlayed", 1);
		}
		if (MissionManager.RaceType == "StreetRace" && MissionManager.isRaceWon) {
			PlayerPrefs.SetInt ("isStreetRacePlayed", 1);
		}
		MissionManager.isRacemenu = true;
		Loading.Level = "Garage";
		Application.LoadLevel ("Loader");
	}
	public void RetryMission ()
	{

		if (MissionManager.RaceType != "BossRace") {
			int temp = Random.Range (0, 20);
			// 8 of 20 values set isWin, so a non-boss retry wins 40% of the time; boss retries
			// keep the previous isWin.
			if (temp == 3 || temp == 6 || temp == 9 || temp == 11 || temp == 14 || temp == 16 || temp == 17 || temp == 18) {
				MissionManager.isWin = true;
					
			} else {
				MissionManager.isWin = false;
			}
		}
		Application.LoadLevel (Application.loadedLevel);
	}
}

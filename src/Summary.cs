/*
 * Fills the race-result screen from MissionManager's static race state when enabled, and banks
 * rewards when the player continues. A win scores the vinyl and race rewards plus 15 per perfect
 * shift and 30 for a perfect start, grants gold for a best time or a gold reward, and shows the
 * badges after a delay. A loss counts only the shift and start bonuses and offers a retry.
 * Continue adds the score to coins, advances criminal, boss, ranking or street progress in
 * PlayerPrefs, and loads the garage through the loader scene.
 */
using UnityEngine;
using System.Collections;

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
	/// <summary>
	/// Set when the best-time branch has already scheduled the gold badge, so the gold-reward
	/// branch does not schedule it again. It is cleared at the end of the win branch.
	/// </summary>
	bool GoldAppear;

	void OnEnable ()
	{
		GameEndUI.SetActive (false);
		if (MissionManager.isRaceWon) {
			EnemyWin.SetActive (false);
			PlayerWin.SetActive (true);
			int perfectStartBonus = 0;
			if (MissionManager.isPerfectStart) {
				perfectStartBonus = 30;
			}
			// Example: vinyl 100, race 200, 4 perfect shifts and a perfect start give
			// 100+200+60+30 = 390.
			MissionManager.OverallScore = MissionManager.VinylReward + MissionManager.RaceReward + MissionManager.perfectShifts * 15 + perfectStartBonus;
			RetryButton.SetActive (false);
	
			// isBestTime is set by RaceTimer.StopTimer when a season best is beaten. Clearing it
			// here means it counts once.
			if (MissionManager.isBestTime) {
				StartCoroutine (DelayEnable (2f, BestTimeObject));
				MissionManager.isBestTime = false;
				// Example: GoldReward 2 adds 5 to Gold, and that whole field is added to the
				// stored Gold.
				Gold = Gold + 3 + MissionManager.GoldReward;
				PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + Gold);
				GoldAppear = true;
				StartCoroutine (DelayEnable (3.5f, GoldCollectedObject));
			}
			if (MissionManager.isGoldReward) {
				Gold = Gold + 1 + MissionManager.GoldReward;
				PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + 1 + MissionManager.GoldReward);
				if (!GoldAppear) {
					StartCoroutine (DelayEnable (3.5f, GoldCollectedObject));
				}
				MissionManager.isGoldReward = false;
			}
			GoldAppear = false;
				
		} else {
			EnemyWin.SetActive (true);
			PlayerWin.SetActive (false);
			
			int perfectStartBonus = 0;
			if (MissionManager.isPerfectStart) {
				perfectStartBonus = 30;
			}
			MissionManager.OverallScore = MissionManager.perfectShifts * 15 + perfectStartBonus;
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
			// Seasons start at 1, so season 1 shows CopCars[0].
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
		
		PlayerPrefs.SetFloat ("DistanceTravel", PlayerPrefs.GetFloat ("DistanceTravel") + 0.8046f);
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + MissionManager.OverallScore);
		// GoldReward is banked here as well as OverallScore going to Coins.
		PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + MissionManager.GoldReward);
		
		if (MissionManager.RaceType == "MostWanted" && MissionManager.isRaceWon) {
			PlayerPrefs.SetInt (MissionManager.EnemyIndex + "_isCriminalBusted", 1);
			PlayerPrefs.SetString (MissionManager.EnemyIndex + "_CriminalBustedTime", System.DateTime.Now.ToBinary ().ToString ());
			// The next criminal id is read by ScheduleNotifications on its next start.
			PlayerPrefs.SetInt ("CurrentCriminalId", MissionManager.EnemyIndex + 1);
		}
		if (MissionManager.RaceType == "BossRace" && MissionManager.isRaceWon) {
			PlayerPrefs.SetInt ("isLevel_" + MissionManager.PlayerLevel + "_Boss_" + MissionManager.CurrentOponent + "_Beated", 1);
			int currentOponent = PlayerPrefs.GetInt ("Level_" + MissionManager.PlayerLevel + "_CurrentOponent");
			// Opponent 9 is the last one. Beating it finishes the level and raises CurrentLevel,
			// except in season 3.
			if (currentOponent != 9) {
				PlayerPrefs.SetInt ("Level_" + MissionManager.PlayerLevel + "_CurrentOponent", currentOponent + 1);
			} else {
				PlayerPrefs.SetInt ("isLevel_" + MissionManager.PlayerLevel + "_finished", 1);
				if (MissionManager.SelectedSeason != 3) {
					PlayerPrefs.SetInt ("CurrentLevel", PlayerPrefs.GetInt ("CurrentLevel") + 1);
				}
			}
		}

		if (MissionManager.RaceType == "RankingRace" && MissionManager.isRaceWon) {
			// Each ranking win lowers the level number by one, for example 10 to 9.
			PlayerPrefs.SetInt ("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel", PlayerPrefs.GetInt ("Season_" + MissionManager.SelectedSeason + "_RankingRaceLevel") - 1);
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
			// The integer Random.Range excludes 20, so it picks from 0 to 19. Eight of those 20
			// values set isWin, a 40% chance. Boss races keep their previous isWin.
			int WinChance = Random.Range (0, 20);
			if (WinChance == 3 || WinChance == 6 || WinChance == 9 || WinChance == 11 || WinChance == 14 || WinChance == 16 || WinChance == 17 || WinChance == 18) {
				MissionManager.isWin = true;
					
			} else {
				MissionManager.isWin = false;
			}
		}
		// Reloads the current scene to rerun the race.
		Application.LoadLevel (Application.loadedLevel);
	}
}

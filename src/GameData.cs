/*
 * Keeps the player's persistent progress in PlayerPrefs and mirrors it into public fields and
 * on-screen labels. UserPrefRead is the central step: for each value it reads the stored entry or,
 * when the key is missing, writes a default and reads it back. It then derives boss-level locks
 * from the current level and pulls car data from CarsManager before refreshing the top bar. Awake
 * runs it once, and the coin and gold helpers write a new total, rerun it and push totals to the
 * top bar through UpdateScore. ShowLocalStats reruns it and fills the stats panel.
 */
using UnityEngine;

public class GameData : MonoBehaviour {
	
	/// <summary>
	/// PlayerPrefs key names are set in the inspector for these six fields; the other keys used
	/// below are fixed strings in the code.
	/// </summary>
	public string CurrentCarPref;
	public string CurrentCarScorePref;
	public string CurrentLevelPref;
	public string CurrentCoinsPref;
	public string CurrentGoldCoinsPref;
	public string PowerBonusCountPref;
	public string PlayerCurrentCarName;
	public int PlayerCurrentCarScore;
	public int PlayerCurrentLevel;
	public int CurrentCoins;
	public int CurrentGoldCoins;
	public int PowerBonusCount;
	public int StreetRaceRanking;
	[Header("Level Details")]
	public OponentsManager oponentsmanger;
	public MenuManager menumanager;
	public CarsManager carmanager;
	/// <summary>
	/// Must hold at least five entries, because UserPrefRead writes isAmLocked on indices 0 to 4
	/// whenever the level is between 1 and 5.
	/// </summary>
	public MyBossSpecifications[] levels;
	public TopBarBeahviour topbar;
	[Header("Seasons Street Rankings")]
	public int Season_1_Rank,Season_2_Rank,Season_3_Rank,Season_4_Rank,Season_5_Rank;
	[Header("Local Stats Section")]
	public UILabel BestTime_Label,TotalDistance_Label, Coins_Label, Gold_Label;
	public UILabel Season_1_besttime,Season_2_besttime,Season_3_besttime,Season_4_besttime,Season_5_besttime;
	public UILabel CollectedCars_label, SelectedCarBestTime, CarScore_Label, SeasonLabel;
	public GameObject ssn_1_NA,ssn_1_Label;
	public GameObject ssn_2_NA,ssn_2_Label;
	public GameObject ssn_3_NA,ssn_3_Label;
	public GameObject ssn_4_NA,ssn_4_Label;
	public GameObject ssn_5_NA,ssn_5_Label;
	public UILabel C_CarName_Label;
	public string BestTime,season,C_CarLastRunTime;
	public float DistanceTravel;
	/// <summary>
	/// Integer season best times default to 0; the stats panel shows the string versions below
	/// instead.
	/// </summary>
	public int ssn_1_besttime,ssn_2_besttime,ssn_3_besttime,ssn_4_besttime,ssn_5_besttime;
	public string ssn_1_BestTimeStr,ssn_2_BestTimeStr,ssn_3_BestTimeStr,ssn_4_BestTimeStr,ssn_5_BestTimeStr;
	public int collectedcars;
	public int Ssn_1_RankLevel,Ssn_2_RankLevel,Ssn_3_RankLevel,Ssn_4_RankLevel,Ssn_5_RankLevel;
	int min,sec,fraction;
	string timeCounter;
	float timecount;
	/// <summary>
	/// Unity does not fix Awake order between objects, so carmanager and topbar must already be
	/// able to serve CollectedCar, cars_specs and ReadUserData when this runs.
	/// </summary>
	void Awake(){
		UserPrefRead ();

	}
	/// <summary>
	/// Writes both in-memory totals back under their keys and has the top bar re-read and redraw
	/// them, so it must follow any change to CurrentCoins or CurrentGoldCoins.
	/// </summary>
	public void UpdateScore(){
			PlayerPrefs.SetInt(CurrentCoinsPref,CurrentCoins);
		PlayerPrefs.SetInt(CurrentGoldCoinsPref,CurrentGoldCoins);
		topbar.ReadUserData();
		topbar.AssignUserData();
	}
	/// <summary>
	/// Stores the old total minus gold and reloads it. The amount is not checked against the
	/// balance here, and CheckCoinsStatus offers that test only for coins. With 40 gold and gold =
	/// 15, the stored value becomes 25.
	/// </summary>
	public void decGold(int gold){
		PlayerPrefs.SetInt(CurrentGoldCoinsPref,CurrentGoldCoins-gold);
		CurrentGoldCoins=PlayerPrefs.GetInt(CurrentGoldCoinsPref);
		UserPrefRead();
		UpdateScore();
	}
	/// <summary>
	/// Runs the same write, reload and refresh sequence as decGold, but for coins: 500 coins and
	/// coin = 120 leaves 380.
	/// </summary>
	public void decCoin(int coin){
		PlayerPrefs.SetInt(CurrentCoinsPref,CurrentCoins-coin);
		CurrentCoins=PlayerPrefs.GetInt(CurrentCoinsPref);
		UserPrefRead();	
		UpdateScore();
	}
	/// <summary>
	/// Adds to the coin total: 380 coins and coin = 50 stores 430, then UserPrefRead and
	/// UpdateScore refresh the fields and the top bar.
	/// </summary>
	public void IncCoin(int coin){
		PlayerPrefs.SetInt(CurrentCoinsPref,CurrentCoins+coin);
		CurrentCoins=PlayerPrefs.GetInt(CurrentCoinsPref);
		UserPrefRead();	
		UpdateScore();
	}
	/// <summary>
	/// Gold counterpart of IncCoin; the parameter is added to gold despite its name.
	/// </summary>
	public void IncGold(int coin){
		PlayerPrefs.SetInt(CurrentGoldCoinsPref,CurrentGoldCoins+coin);
		CurrentGoldCoins=PlayerPrefs.GetInt(CurrentGoldCoinsPref);
		UserPrefRead();	
		UpdateScore();
	}
	/// <summary>
	/// True when the balance covers the cost, including an exact match: with 300 coins, 300 gives
	/// true and 301 gives false. Only the in-memory CurrentCoins is consulted, so it reflects the
	/// last UserPrefRead or coin helper.
	/// </summary>
	public bool CheckCoinsStatus(int coins){
		if(coins>CurrentCoins){
			return false;
		}
		else{
			return true;
		}
	}
	public void UserPrefRead(){

		// A missing key is initialised to level 1. Every read-or-default block below follows the
		// same pattern, so after the first run all these keys exist in PlayerPrefs.
		if(PlayerPrefs.HasKey(CurrentLevelPref)){
			PlayerCurrentLevel=PlayerPrefs.GetInt(CurrentLevelPref);
		}
		else{
			PlayerPrefs.SetInt(CurrentLevelPref,1);
			PlayerCurrentLevel=PlayerPrefs.GetInt(CurrentLevelPref);
		}
		// Controlling boss level
		switch(PlayerCurrentLevel){
		
			// Level N unlocks levels[0] through levels[N-1]: at level 3, indices 0, 1 and 2 are
			// open and 3 and 4 are locked. A level outside 1 to 5 matches no case and leaves the
			// existing flags as they were.
			case 1:
				levels[0].isAmLocked=false; //First level is always open
				levels[1].isAmLocked=true;
				levels[2].isAmLocked=true;
				levels[3].isAmLocked=true;
				levels[4].isAmLocked=true;
				break;
			case 2:
				levels[0].isAmLocked=false; //First level is always open
				levels[1].isAmLocked=false;
				levels[2].isAmLocked=true;
				levels[3].isAmLocked=true;
				levels[4].isAmLocked=true;
				break;
			case 3:
				levels[0].isAmLocked=false; //First level is always open
				levels[1].isAmLocked=false;
				levels[2].isAmLocked=false;
				levels[3].isAmLocked=true;
				levels[4].isAmLocked=true;
				break;
			case 4:
				levels[0].isAmLocked=false; //First level is always open
				levels[1].isAmLocked=false;
				levels[2].isAmLocked=false;
				levels[3].isAmLocked=false;
				levels[4].isAmLocked=true;
				break;
			case 5:
				levels[0].isAmLocked=false; //First level is always open
				levels[1].isAmLocked=false;
				levels[2].isAmLocked=false;
				levels[3].isAmLocked=false;
				levels[4].isAmLocked=false;
				break;
		}

		// Each of the five season street-race rankings defaults to 1.
		if(PlayerPrefs.HasKey("Season_1_StreetRaceRanking")){
			Season_1_Rank=PlayerPrefs.GetInt("Season_1_StreetRaceRanking");
		}
		else{
			PlayerPrefs.SetInt("Season_1_StreetRaceRanking",1);
			Season_1_Rank=PlayerPrefs.GetInt("Season_1_StreetRaceRanking");
		}

		if(PlayerPrefs.HasKey("Season_2_StreetRaceRanking")){
			Season_2_Rank=PlayerPrefs.GetInt("Season_2_StreetRaceRanking");
		}
		else{
			PlayerPrefs.SetInt("Season_2_StreetRaceRanking",1);
			Season_2_Rank=PlayerPrefs.GetInt("Season_2_StreetRaceRanking");
		}

		if(PlayerPrefs.HasKey("Season_3_StreetRaceRanking")){
			Season_3_Rank=PlayerPrefs.GetInt("Season_3_StreetRaceRanking");
		}
		else{
			PlayerPrefs.SetInt("Season_3_StreetRaceRanking",1);
			Season_3_Rank=PlayerPrefs.GetInt("Season_3_StreetRaceRanking");
		}

		if(PlayerPrefs.HasKey("Season_4_StreetRaceRanking")){
			Season_4_Rank=PlayerPrefs.GetInt("Season_4_StreetRaceRanking");
		}
		else{
			PlayerPrefs.SetInt("Season_4_StreetRaceRanking",1);
			Season_4_Rank=PlayerPrefs.GetInt("Season_4_StreetRaceRanking");
		}

		if(PlayerPrefs.HasKey("Season_5_StreetRaceRanking")){
			Season_5_Rank=PlayerPrefs.GetInt("Season_5_StreetRaceRanking");
		}
		else{
			PlayerPrefs.SetInt("Season_5_StreetRaceRanking",1);
			Season_5_Rank=PlayerPrefs.GetInt("Season_5_StreetRaceRanking");
		}

		// Each season's ranking-race level defaults to 24.
		if(PlayerPrefs.HasKey("Season_1_RankingRaceLevel")){
			Ssn_1_RankLevel=PlayerPrefs.GetInt("Season_1_RankingRaceLevel");
		}
		else{
			PlayerPrefs.SetInt("Season_1_RankingRaceLevel",24);
			Ssn_1_RankLevel=PlayerPrefs.GetInt("Season_1_RankingRaceLevel");
		}

		if(PlayerPrefs.HasKey("Season_2_RankingRaceLevel")){
			Ssn_2_RankLevel=PlayerPrefs.GetInt("Season_2_RankingRaceLevel");
		}
		else{
			PlayerPrefs.SetInt("Season_2_RankingRaceLevel",24);
			Ssn_2_RankLevel=PlayerPrefs.GetInt("Season_2_RankingRaceLevel");
		}

		if(PlayerPrefs.HasKey("Season_3_RankingRaceLevel")){
			Ssn_3_RankLevel=PlayerPrefs.GetInt("Season_3_RankingRaceLevel");
		}
		else{
			PlayerPrefs.SetInt("Season_3_RankingRaceLevel",24);
			Ssn_3_RankLevel=PlayerPrefs.GetInt("Season_3_RankingRaceLevel");
		}

		if(PlayerPrefs.HasKey("Season_4_RankingRaceLevel")){
			Ssn_4_RankLevel=PlayerPrefs.GetInt("Season_4_RankingRaceLevel");
		}
		else{
			PlayerPrefs.SetInt("Season_4_RankingRaceLevel",24);
			Ssn_4_RankLevel=PlayerPrefs.GetInt("Season_4_RankingRaceLevel");
		}

		if(PlayerPrefs.HasKey("Season_5_RankingRaceLevel")){
			Ssn_5_RankLevel=PlayerPrefs.GetInt("Season_5_RankingRaceLevel");
		}
		else{
			PlayerPrefs.SetInt("Season_5_RankingRaceLevel",24);
			Ssn_5_RankLevel=PlayerPrefs.GetInt("Season_5_RankingRaceLevel");
		}

		// Coins, gold and the P_PowerBonus count default to 0. P_PowerBonus is the same key
		// GameButtonBehaviour reads for the quick boost.
		if(PlayerPrefs.HasKey(CurrentCoinsPref)){
			CurrentCoins=PlayerPrefs.GetInt(CurrentCoinsPref);

		}
		else{
			PlayerPrefs.SetInt(CurrentCoinsPref,0);
			CurrentCoins=PlayerPrefs.GetInt(CurrentCoinsPref);
		}

		if(PlayerPrefs.HasKey(CurrentGoldCoinsPref)){
			CurrentGoldCoins=PlayerPrefs.GetInt(CurrentGoldCoinsPref);
		}
		else{
			PlayerPrefs.SetInt(CurrentGoldCoinsPref,0);
			CurrentGoldCoins=PlayerPrefs.GetInt(CurrentGoldCoinsPref);
		}

		if(PlayerPrefs.HasKey("P_PowerBonus")){
			PowerBonusCount=PlayerPrefs.GetInt("P_PowerBonus");
		}
		else{
			PlayerPrefs.SetInt("P_PowerBonus",0);
			PowerBonusCount=PlayerPrefs.GetInt("P_PowerBonus");
		}

		// BestTime is loaded with a "00:00:00" default, but ShowLocalStats displays
		// C_CarLastRunTime in that place.
		if(PlayerPrefs.HasKey("CurrentSeason_CurrentCarBestTime")){
			BestTime=PlayerPrefs.GetString("CurrentSeason_CurrentCarBestTime");
		}
		else{
			PlayerPrefs.SetString("CurrentSeason_CurrentCarBestTime","00:00:00");
			BestTime=PlayerPrefs.GetString("CurrentSeason_CurrentCarBestTime");

		}
		// Distance is stored as a float and displayed unformatted by ShowLocalStats.
		if(PlayerPrefs.HasKey("DistanceTravel")){
			DistanceTravel=PlayerPrefs.GetFloat("DistanceTravel");
		}
		else{
			PlayerPrefs.SetFloat("DistanceTravel",0);
			DistanceTravel=PlayerPrefs.GetFloat("DistanceTravel");

		}

		// Per-season best times are kept twice: as integers here with default 0, and as strings
		// further down with default "00:00:00". The strings are the ones ShowLocalStats displays.
		if(PlayerPrefs.HasKey("Season_1_Besttime")){
			ssn_1_besttime=PlayerPrefs.GetInt("Season_1_Besttime");
		}
		else{
			PlayerPrefs.SetInt("Season_1_Besttime",0);
			ssn_1_besttime=PlayerPrefs.GetInt("Season_1_Besttime");
		}

		if(PlayerPrefs.HasKey("Season_2_Besttime")){
			ssn_2_besttime=PlayerPrefs.GetInt("Season_2_Besttime");

		}
		else{
			PlayerPrefs.SetInt("Season_2_Besttime",0);
			ssn_2_besttime=PlayerPrefs.GetInt("Season_2_Besttime");
		}

		if(PlayerPrefs.HasKey("Season_3_Besttime")){
			ssn_3_besttime=PlayerPrefs.GetInt("Season_3_Besttime");

		}
		else{
			PlayerPrefs.SetInt("Season_3_Besttime",0);
			ssn_3_besttime=PlayerPrefs.GetInt("Season_3_Besttime");
		}

		if(PlayerPrefs.HasKey("Season_4_Besttime")){
			ssn_4_besttime=PlayerPrefs.GetInt("Season_4_Besttime");
		}
		else{
			PlayerPrefs.SetInt("Season_4_Besttime",0);
			ssn_4_besttime=PlayerPrefs.GetInt("Season_4_Besttime");
		}

		if(PlayerPrefs.HasKey("Season_5_Besttime")){
			ssn_5_besttime=PlayerPrefs.GetInt("Season_5_Besttime");
		}
		else{
			PlayerPrefs.SetInt("Season_5_Besttime",0);
			ssn_5_besttime=PlayerPrefs.GetInt("Season_5_Besttime");
		}

		// End of season machine times....

		// Season_1_Besttime [string version]

		if(PlayerPrefs.HasKey("Season_1_BesttimeString")){
			ssn_1_BestTimeStr=PlayerPrefs.GetString("Season_1_BesttimeString");
		}
		else{
			PlayerPrefs.SetString("Season_1_BesttimeString","00:00:00");
			ssn_1_BestTimeStr=PlayerPrefs.GetString("Season_1_BesttimeString");
		}

		if(PlayerPrefs.HasKey("Season_2_BesttimeString")){
			ssn_2_BestTimeStr=PlayerPrefs.GetString("Season_2_BesttimeString");

		}
		else{
			PlayerPrefs.SetString("Season_2_BesttimeString","00:00:00");
			ssn_2_BestTimeStr=PlayerPrefs.GetString("Season_2_BesttimeString");

		}

		if(PlayerPrefs.HasKey("Season_3_BesttimeString")){
			ssn_3_BestTimeStr=PlayerPrefs.GetString("Season_3_BesttimeString");

		}
		else{
			PlayerPrefs.SetString("Season_3_BesttimeString","00:00:00");
			ssn_3_BestTimeStr=PlayerPrefs.GetString("Season_3_BesttimeString");
		}

		if(PlayerPrefs.HasKey("Season_4_BesttimeString")){
			ssn_4_BestTimeStr=PlayerPrefs.GetString("Season_4_BesttimeString");
		}
		else{
			PlayerPrefs.SetString("Season_4_BesttimeString","00:00:00");
			ssn_4_BestTimeStr=PlayerPrefs.GetString("Season_4_BesttimeString");

		}

		if(PlayerPrefs.HasKey("Season_5_BesttimeString")){
			ssn_5_BestTimeStr=PlayerPrefs.GetString("Season_5_BesttimeString");
		}
		else{
			PlayerPrefs.SetString("Season_5_BesttimeString","00:00:00");
			ssn_5_BestTimeStr=PlayerPrefs.GetString("Season_5_BesttimeString");

		}

		 // C_CarID must be a valid index into carmanager.cars_specs, otherwise this array access
		 // throws.
		 collectedcars=carmanager.CollectedCar();
		C_CarLastRunTime=carmanager.cars_specs[carmanager.C_CarID].LastRunTime;
		// The top bar is refreshed last so it shows the values just loaded.
		topbar.ReadUserData();
		topbar.AssignUserData();
	}

	/// <summary>
	/// Reloads every stored value and asks CarsManager to read its data, then writes the figures
	/// into the stats labels.
	/// </summary>
	public void ShowLocalStats(){
		UserPrefRead();
		carmanager.ReadData();

		// Concatenating with string.Empty turns each number or string into label text. Both
		// BestTime_Label and SelectedCarBestTime show the current car's last run time.
		BestTime_Label.text=string.Empty+C_CarLastRunTime;
		TotalDistance_Label.text=string.Empty+DistanceTravel;
		Coins_Label.text=string.Empty+CurrentCoins;
		Gold_Label.text=string.Empty+CurrentGoldCoins;
		Season_1_besttime.text=string.Empty+ssn_1_BestTimeStr;
		Season_2_besttime.text=string.Empty+ssn_2_BestTimeStr;
		Season_3_besttime.text=string.Empty+ssn_3_BestTimeStr;
		Season_4_besttime.text=string.Empty+ssn_4_BestTimeStr;
		Season_5_besttime.text=string.Empty+ssn_5_BestTimeStr;
		CollectedCars_label.text=string.Empty+collectedcars;
		SelectedCarBestTime.text=string.Empty+C_CarLastRunTime;
		CarScore_Label.text=string.Empty+carmanager.C_CarScore;
		// All five seasons start out showing their NA object, then the switch below reveals only
		// the current level's season label.
		ssn_1_NA.SetActive(true);
		ssn_1_Label.SetActive(false);

		ssn_2_NA.SetActive(true);
		ssn_2_Label.SetActive(false);

		ssn_3_NA.SetActive(true);
		ssn_3_Label.SetActive(false);
		
		ssn_4_NA.SetActive(true);
		ssn_4_Label.SetActive(false);
		
		ssn_5_NA.SetActive(true);
		ssn_5_Label.SetActive(false);

		// Level 2 sets SeasonLabel to "II" and swaps ssn_2_NA for ssn_2_Label. A level outside 1
		// to 5 leaves every season on its NA object and SeasonLabel unchanged.
		switch(PlayerCurrentLevel){
		
			case(1):
				SeasonLabel.text="I";
				ssn_1_NA.SetActive(false);
				ssn_1_Label.SetActive(true);
				break;
			case(2):
				SeasonLabel.text="II";
				ssn_2_NA.SetActive(false);
				ssn_2_Label.SetActive(true);
				break;
			case(3):
				SeasonLabel.text="III";
				ssn_3_NA.SetActive(false);
				ssn_3_Label.SetActive(true);
				break;
			case(4):
				SeasonLabel.text="IV";
				ssn_4_NA.SetActive(false);
				ssn_4_Label.SetActive(true);
				break;
			case(5):
				SeasonLabel.text="V";
				ssn_5_NA.SetActive(false);
				ssn_5_Label.SetActive(true);
				break;
			default:
				break;
				
			}

		// The car name is read from carmanager after ReadData has run above.
		C_CarName_Label.text=string.Empty+carmanager.C_CarName;
	}

}

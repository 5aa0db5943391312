/// <summary>
/// The race set-up carried between scenes in static fields: the menus fill it before loading the
/// race, and the race scene and its summary read it back.
/// </summary>
public static class MissionManager {

	public static int PlayerIndex;
	public static int PlayerCarScore;
	public static string PlayerCarName;
	public static string PlayerCarCategory;
	public static int PlayerLevel;

	public static int EnemyIndex;
	public static int EnemyCarScore;
	public static string EnemyCarName;
	public static string EnemyCarCategory;

	public static string RaceType;
	public static int SelectedSeason;
	public static int NitroStage;

	public static int RaceReward;
	public static int VinylReward;
	public static int GoldReward;
	public static int OverallScore;
	public static int perfectShifts;
	public static bool isPerfectStart;

	public static bool isWin;
	public static bool isRaceWon;
	public static bool isBestTime;
	public static bool isRacemenu;
	public static bool isGoldReward;
	public static string RaceTime;

	public static string OponentAvtar;
	public static string OponentType;
	public static int BossID;
	public static int CurrentOponent;
}

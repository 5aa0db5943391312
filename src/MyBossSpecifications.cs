using UnityEngine;

/// <summary>
/// One season's boss ladder: the opponents' data, indexed by opponent, and the progress that
/// Summary.Continue saves for this season under myLevel (1-5).
/// </summary>
public class MyBossSpecifications : MonoBehaviour {

	public int myLevel;
	public CarsManager carsmanager;
	public bool isAmLocked;
	public bool isFinished;
	public bool isUpgradeReq;
	public int CurrentOponent;

	public string[] OponentsName;
	public string[] OponentsRideName;
	public int[] OponentRidelvl;
	public int[] OponentsAge;
	public string[] OponentsProfession;
	public string[] OponentsDriveStyle;
	public string[] OponentsStrenght;
	public int[] RaceReward;
	public string[] ChalangeStrings;
	public int[] CarsId;
	public int[] OponentsID;
	public bool[] OponenetsBeat;

	void OnEnable () {
		ReadProgress ();
	}

	public void ReadProgress () {
		CurrentOponent = PlayerPrefs.GetInt ("Level_" + myLevel + "_CurrentOponent");
		isFinished = PlayerPrefs.GetInt ("isLevel_" + myLevel + "_finished") == 1;
		for (int i = 0; i < OponenetsBeat.Length; i++) {
			OponenetsBeat [i] = PlayerPrefs.GetInt ("isLevel_" + myLevel + "_Boss_" + i + "_Beated") == 1;
		}
	}

	/// <summary>
	/// 0 when the current car's score reaches the current opponent's ride level, 1 when it is up to
	/// 10 below, 2 up to 20 below and 3 beyond that, which also marks an upgrade as required.
	/// </summary>
	public int DifficulityLevelCalculation () {
		int shortfall = OponentRidelvl [CurrentOponent] - carsmanager.C_CarScore;
		int hardness = 3;
		if (shortfall <= 0) {
			hardness = 0;
		} else if (shortfall <= 10) {
			hardness = 1;
		} else if (shortfall <= 20) {
			hardness = 2;
		}
		isUpgradeReq = hardness == 3;
		return hardness;
	}
}

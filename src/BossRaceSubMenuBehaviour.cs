/*
 * Sets up races by writing their parameters into MissionManager's static fields. OnEnable picks
 * the level entry and opponent from the player's level, refreshes the opponent sprites, and for
 * RaceSelect fills the opponent labels and one difficulty marker. PlayBossRace requires a car from
 * the level's season and may route through the upgrade popup. The street, ranking and most-wanted
 * methods roll a random enemy score and outcome instead. The popup handlers race anyway, open the
 * upgrade menu or go to the garage.
 */
using UnityEngine;

public class BossRaceSubMenuBehaviour : MonoBehaviour 
{


	public Submenus submenus;
	public MenuManager menumanager;

	public GameData datamanager;
	public CarsManager carsmanager;
	public OponentsManager levelsmanager;

	public int PlayerLevel;
	public int CurrentOponent;
	/// <summary>
	/// One entry per player level, indexed by PlayerLevel - 1. Each entry holds parallel
	/// per-opponent arrays that are read at CurrentOponent.
	/// </summary>
	public MyBossSpecifications [] MyLevel_Details;

	GameObject LeveltoRead;

	public GameObject _0_lvl_hurdle;
	public GameObject _1_lvl_hurdle;
	public GameObject _2_lvl_hurdle;
	public GameObject _3_lvl_hurdle;

	public GameObject _1_Fight;
	public GameObject _2_Fight;
	public GameObject _3_Fight;

	public UILabel OponentName;
	public UILabel RideName;
	public UILabel RideLevel;
	public UILabel Age;
	public UILabel Profession;
	public UILabel DriveStyle;
	public UILabel Strength;
	public UILabel ChallengeString;
	public UILabel RideScore;

	/// <summary>
	/// The race outcome is decided here before the race starts and copied into
	/// MissionManager.isWin.
	/// </summary>
	public bool isWin;
    /// <summary>
    /// Set by NoThanks and cleared on each enable. While it is true, a boss race on a level that
    /// needs an upgrade starts as a loss instead of opening the popup.
    /// </summary>
    public bool isNoUpgrade;

    /// <summary>
    /// Cached in OnEnable, so PlayBossRace, Play and RaceAnyway need the menu to have been enabled
    /// first.
    /// </summary>
    private MyBossSpecifications level;
    public OponentLockBehaviour OponentsSpriteHandler;
    /// <summary>
    /// Result of DifficulityLevelCalculation, used to pick one of four hurdle markers. Values
    /// outside 0 to 3 leave every marker hidden.
    /// </summary>
    private int HardnessLvl;

    #region Change Car Popup

    [Header("Change Car PopUp")]
    [Space(10)]
    public UILabel Season_Label;
    #endregion


    void OnEnable()
	{
        Debug.Log("Boss Script");
    


		isNoUpgrade = false;
        PlayerLevel = datamanager.PlayerCurrentLevel;
		// PlayerLevel counts from 1, so level 1 reads MyLevel_Details[0]. A level of 0, or one
		// above the array length, throws here.
		CurrentOponent=MyLevel_Details[PlayerLevel-1].CurrentOponent;

        level = MyLevel_Details[PlayerLevel - 1];
        OponentsSpriteHandler.Enablehandler(PlayerLevel, CurrentOponent);
        OponentsSpriteHandler.OponentsSpriteEnabling();
        OponentsSpriteHandler.EnableMainOponentAvatar();
        HardnessLvl = level.DifficulityLevelCalculation();

        carsmanager.Dis_Cars();

        switch (submenus)
		{
		case Submenus.RaceSelect:
                MyBossSpecifications oponentValues = MyLevel_Details[PlayerLevel-1];
                OponentName.text = oponentValues.OponentsName[CurrentOponent];
                // Concatenating with string.Empty turns the numeric fields into label text.
                RideName.text = string.Empty + oponentValues.OponentsRideName[CurrentOponent];
                RideLevel.text =string.Empty + oponentValues.OponentRidelvl[CurrentOponent];
                Age.text = string.Empty + oponentValues.OponentsAge[CurrentOponent];
                Profession.text = string.Empty + oponentValues.OponentsProfession[CurrentOponent];
                DriveStyle.text = string.Empty + oponentValues.OponentsDriveStyle[CurrentOponent];
                Strength.text = string.Empty + oponentValues.OponentsStrenght[CurrentOponent];
                RideScore.text = string.Empty + oponentValues.RaceReward[CurrentOponent];
			    // All four markers are cleared first so that only the one for the current
			    // difficulty is visible after the switch.
			    _0_lvl_hurdle.SetActive(false);
			    _1_lvl_hurdle.SetActive(false);
			    _2_lvl_hurdle.SetActive(false);
			    _3_lvl_hurdle.SetActive(false);
                switch (HardnessLvl)
                {
                    case 0:
                        _0_lvl_hurdle.SetActive(true);
                        break;
                    case 1:
                        _1_lvl_hurdle.SetActive(true);
                        break;
                    case 2:
                        _2_lvl_hurdle.SetActive(true);
                        break;
                    case 3:
                        _3_lvl_hurdle.SetActive(true);
                        break;

                }
			    break;
		}


	}

	/// <summary>
	/// Copies the current car and opponent into MissionManager and hides the menu UI and both
	/// cameras. The outcome stored is the win argument.
	/// </summary>
	void Play(bool win)
	{

		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId [CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl [CurrentOponent];
		MissionManager.RaceReward = level.RaceReward [CurrentOponent];
		isWin = win;
		MissionManager.isWin = isWin;

		// The vinyl reward is looked up by the car's current vinyl index, so RewardMoney needs an
		// entry for every vinyl.
		CarSpecs PlayerCarSpec = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = PlayerCarSpec.Turbo_Stage;
		int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
		MissionManager.VinylReward = PlayerCarSpec.RewardMoney [CurrentVinylIndex];

		// Only UI objects and cameras are switched off; Play itself loads nothing.
		menumanager.TopBar.SetActive (false);
		menumanager.Menues.SetActive (false);
        menumanager.Rig_Cam.SetActive(false);
		menumanager.Menu_Cam.SetActive (false);
	}


	public void PlayBossRace()
	{
        level.DifficulityLevelCalculation();

		// Every case applies the same rule with its own number. The car's CarLevel must equal
		// PlayerLevel; otherwise the change-car popup opens with that number as the season label.
		// With a matching car, a level that needs no upgrade starts as a win. A level that needs
		// one starts as a loss once NoThanks was pressed, and otherwise shows the upgrade popup.
		// Example: PlayerLevel 2 with a CarLevel 1 car opens the popup showing season 2. Levels
		// outside 1 to 5 do nothing.
		switch (PlayerLevel) {
		case 1:
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 1) {
				
				if (!level.isUpgradeReq) {
					
					Play (true);
					
				} else {
					
					if (isNoUpgrade) {
						
						Play (false);
						
					} else {
						
						menumanager.UpgradeReqPopUp.SetActive (true);
						
					}
					
				}

			} else {

				menumanager.ChangeCarPopUp.SetActive(true);
                Season_Label.text = "1";
			}

		break;

		case 2:
			
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 2) {
				
				if (level.isUpgradeReq == false) {
					
					Play (true);
					
				} else {
					
					if (isNoUpgrade) {
						
						Play (false);
						
					} else {

						menumanager.UpgradeReqPopUp.SetActive (true);
						
					}
					
				}

			} else {

                menumanager.ChangeCarPopUp.SetActive(true);
                Season_Label.text = "2";
				
			}
			
			break;

		case 3:
			
			if (carsmanager.cars_specs [carsmanager.C_CarID].CarLevel == 3) {
				
				if (level.isUpgradeReq == false) {
					
					Play (true);
					
				} else {
					
					if (isNoUpgrade) {
						
						Play (false);
						
					} else {
						
						menumanager.UpgradeReqPopUp.SetActive (true);
						
					}
					
				}

			} else {

                menumanager.ChangeCarPopUp.SetActive(true);
                Season_Label.text = "3";
				
			}
			
		break;

        case 4:

            if (carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 4)
            {

                if (level.isUpgradeReq == false)
                {

                    Play(true);

                }
                else
                {

                    if (isNoUpgrade)
                    {

                        Play(false);

                    }
                    else
                    {

                        menumanager.UpgradeReqPopUp.SetActive(true);

                    }

                }

            }
            else
            {

                menumanager.ChangeCarPopUp.SetActive(true);
                Season_Label.text = "4";

            }

            break;

        case 5:

            if (carsmanager.cars_specs[carsmanager.C_CarID].CarLevel == 5)
            {

                if (level.isUpgradeReq == false)
                {

                    Play(true);

                }
                else
                {

                    if (isNoUpgrade)
                    {

                        Play(false);

                    }
                    else
                    {

                        menumanager.UpgradeReqPopUp.SetActive(true);

                    }

                }

            }
            else
            {

                menumanager.ChangeCarPopUp.SetActive(true);
                Season_Label.text = "5";

            }

            break;



        }
	}



    /// <summary>
    /// Unlike the boss race, this method sets no EnemyIndex and does not hide the menus.
    /// </summary>
    public void PlayStreetRace()
    {
        MissionManager.PlayerIndex = carsmanager.C_CarID;
        MissionManager.PlayerCarScore = carsmanager.C_CarScore;

        switch (datamanager.PlayerCurrentLevel)
        {
            case 1:
                MissionManager.EnemyCarScore = Random.Range(0,5);
                break;

            case 2:
                MissionManager.EnemyCarScore = Random.Range(5, 10);
                break;

            case 3:
                MissionManager.EnemyCarScore = Random.Range(10, 15);
                break;

        }

        // The enemy score is drawn near the player's. Integer Random.Range excludes its upper
        // bound, so a player score of 50 gives 40 to 59. This value replaces whatever the level
        // switch above wrote.
        int RandomEnemyScore = Random.Range(carsmanager.C_CarScore - 10, carsmanager.C_CarScore + 10);
        MissionManager.EnemyCarScore = RandomEnemyScore;


        // WinChance runs from 1 to 10, and the values 3, 5 and 7 lose, so the race is set as won
        // seven times in ten.
        int WinChance = Random.Range(1,11);

        if (WinChance != 3 && WinChance != 5 && WinChance != 7)
        {
            isWin = true;
        }
        else
        {
            isWin = false;
        }

        MissionManager.isWin = isWin;

        CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = PlayerCarSpec.Turbo_Stage;

        // The reward is 1625 when the enemy outscores the player by more than five points, and
        // 1525 otherwise. Example: player 50 against enemy 56 gives 1625; against enemy 55 it
        // gives 1525.
        if (carsmanager.C_CarScore < RandomEnemyScore-5)
        {

            MissionManager.RaceReward = 1625;
        }
        else
        {

            MissionManager.RaceReward = 1525;
        }
        int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
        MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];

    }


    /// <summary>
    /// Same steps and odds as PlayStreetRace.
    /// </summary>
    public void PlayRankingRace()
    {
        MissionManager.PlayerIndex = carsmanager.C_CarID;
        MissionManager.PlayerCarScore = carsmanager.C_CarScore;

        switch (datamanager.PlayerCurrentLevel)
        {
            case 1:
                MissionManager.EnemyCarScore = Random.Range(0, 5);
                break;

            case 2:
                MissionManager.EnemyCarScore = Random.Range(5, 10);
                break;

            case 3:
                MissionManager.EnemyCarScore = Random.Range(10, 15);
                break;

        }

        int RandomEnemyScore = Random.Range(carsmanager.C_CarScore - 10, carsmanager.C_CarScore + 10);
        MissionManager.EnemyCarScore = RandomEnemyScore;


        int WinChance = Random.Range(1, 11);

        if (WinChance != 3 && WinChance != 5 && WinChance != 7)
        {
            isWin = true;
        }
        else
        {
            isWin = false;
        }

        MissionManager.isWin = isWin;

        CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = PlayerCarSpec.Turbo_Stage;


        if (carsmanager.C_CarScore < RandomEnemyScore - 5)
        {

            MissionManager.RaceReward = 1625;
        }
        else
        {

            MissionManager.RaceReward = 1525;
        }
        int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
        MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];
    }

    /// <summary>
    /// Same steps and odds as PlayStreetRace, writing the same MissionManager fields.
    /// </summary>
    public void PlayMostWanted()
    {
        MissionManager.PlayerIndex = carsmanager.C_CarID;
        MissionManager.PlayerCarScore = carsmanager.C_CarScore;

        switch (datamanager.PlayerCurrentLevel)
        {
            case 1:
                MissionManager.EnemyCarScore = Random.Range(0, 5);
                break;

            case 2:
                MissionManager.EnemyCarScore = Random.Range(5, 10);
                break;

            case 3:
                MissionManager.EnemyCarScore = Random.Range(10, 15);
                break;

        }

        int RandomEnemyScore = Random.Range(carsmanager.C_CarScore - 10, carsmanager.C_CarScore + 10);
        MissionManager.EnemyCarScore = RandomEnemyScore;


        int WinChance = Random.Range(1, 11);

        if (WinChance != 3 && WinChance != 5 && WinChance != 7)
        {
            isWin = true;
        }
        else
        {
            isWin = false;
        }

        MissionManager.isWin = isWin;

        CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
        MissionManager.NitroStage = PlayerCarSpec.Turbo_Stage;


        if (carsmanager.C_CarScore < RandomEnemyScore - 5)
        {

            MissionManager.RaceReward = 1625;
        }
        else
        {

            MissionManager.RaceReward = 1525;
        }
        int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
        MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];
    }


    /// <summary>
    /// Closes both popups and sets the flag, so the next PlayBossRace call on an upgrade-required
    /// level starts as a loss. The flag lasts until the menu is enabled again.
    /// </summary>
    public void NoThanks()
	{
        
        isNoUpgrade =true;
        menumanager.UpgradeReqPopUp.SetActive(false);
        menumanager.ChangeCarPopUp.SetActive(false);
	}

	/// <summary>
	/// Does the same as Play(false) after closing the upgrade popup. It starts the boss race as a
	/// loss without checking the car's season.
	/// </summary>
	public void RaceAnyway()
	{
		menumanager.UpgradeReqPopUp.SetActive (false);
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.EnemyIndex = level.CarsId [CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl [CurrentOponent];
		MissionManager.RaceReward = level.RaceReward [CurrentOponent];
		isWin = false;
		MissionManager.isWin = isWin;
		
		CarSpecs PlayerCarSpec = carsmanager.cars_specs [carsmanager.C_CarID];
		MissionManager.NitroStage = PlayerCarSpec.Turbo_Stage;
		int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
		MissionManager.VinylReward = PlayerCarSpec.RewardMoney [CurrentVinylIndex];
		
		menumanager.TopBar.SetActive (false);
		menumanager.Menues.SetActive (false);
        menumanager.Rig_Cam.SetActive(false);
		menumanager.Menu_Cam.SetActive (false);
		
	}

	/// <summary>
	/// Leaves the boss menu for the upgrade menu through RaceMenu's MyBehaviour. The menu index
	/// records that the upgrade screen was reached from a race.
	/// </summary>
	public void UpgradeCar()
	{

		menumanager.UpgradeReqPopUp.SetActive (false);
		menumanager.BossRaceMenu.SetActive (false);
		menumanager.RaceMenu.GetComponent<MyBehaviour> ().isToDisplay = true;
		menumanager.RaceMenu.GetComponent<MyBehaviour> ().DisplayContents (menumanager.CarUpgradeMenu);
		menumanager.currentmenuindex = MenuIndex.atUpg_frm_Race;

	}


    /// <summary>
    /// Switches from the menu camera to the rig camera and opens the garage, recording that it was
    /// reached from the boss race.
    /// </summary>
    public void GoToGarage()
    {

        menumanager.ChangeCarPopUp.SetActive(false);
        menumanager.BossRaceMenu.SetActive(false);
        menumanager.Menu_Cam.SetActive(false);
        menumanager.Rig_Cam.SetActive(true);
        menumanager.GarageMenu.SetActive(true);

        menumanager.currentmenuindex = MenuIndex.atGrg_frm_BossRace;
    }

}

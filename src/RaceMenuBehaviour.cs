/*
 * Runs the race-selection screen for a five-season career. It tracks which season is on screen,
 * locks or unlocks that season's content, and fills the street, ranking, boss and most-wanted
 * panels. The street, ranking and boss show methods roll or restore a rival score and a win
 * outcome into shared fields such as score, isWin and RideReward. The matching play methods copy
 * those fields and the current car's data into MissionManager's static fields, then load the
 * "Loader" scene with GameScene as its target. Season numbers run from 1 to 5 and index Levels,
 * Bosses, SeasonsIcons and the trophy arrays as number minus one, so those arrays need at least
 * five entries.
 */
using UnityEngine;

public class RaceMenuBehaviour : MonoBehaviour {
	public GameData datamanager;
	public MenuManager menumanager;
	public GameObject[] SeasonsIcons;
	/// <summary>
	/// Chooses which panel FocusButton opens: 0 is street race, 1 boss race, 2 ranking race and 4
	/// most wanted. A value of 3 is reset to 0, and any other value opens nothing.
	/// </summary>
	public int focusedButtonID; 
	/// <summary>
	/// The season currently displayed. NextLevel and PrevLevel keep it in 1..5 by wrapping around,
	/// and it also picks the highlighted season sprite.
	/// </summary>
	public int onScreenMenu;
	public int CurrentLevel;
	/// <summary>
	/// Kept equal to onScreenMenu by ShowRaceMenu, NextLevel and PrevLevel. It names the season
	/// used in PlayerPrefs keys, popup labels and MissionManager.SelectedSeason.
	/// </summary>
	public int Sele_Season;
	public GameObject RaceMenu;
	public GameObject BossBattleMenu;
	public GameObject MostWantedMenu;
	public GameObject CriminalMenu;
	public GameObject RankingRaceMenu;
    public GameObject StreetRaceMenu;

	public GameObject MyRootParent;
	public GameObject UnlockedContent;
	public GameObject Racebutton;
	public GameObject CentreButtonParent;
    public GameObject StreetRaceButton;
	/// <summary>
	/// Set by ShowContent from the displayed season's lock and finished flags.
	/// </summary>
	public bool isSeasonUnlocked;
	public bool isSeasonFinished;

	//boss race
	[Header("Menu Section")]
	[Space(10)]
	public GameObject[] Bosses;
	
	public UISprite _1stSprite;
	public UISprite _2ndSprite;
	public UISprite _3rdSprite;
	public UISprite _4thSprite;
	public UISprite _5thSprite;
	public Color HighlightedColor;
	public Color UnHighlightedColor;
	
	public GameObject Level_2_LockDescription;
	public GameObject Level_3_LockDescription;
	public GameObject Level_4_LockDescription;
	public GameObject Level_5_LockDescription;
	public OponentsManager oponentmanager;
	
	//shared 
	public GameButtonBehaviour[] menubuttons;
	public GameObject DisabledButton;
	public GameObject[] menuAnimButtons;
	public GameObject[] ButtonsFX;
	public OponentsManager levelsmanager;
	/// <summary>
	/// Per-season boss data, indexed by season minus one; ShowRaceMenu reads the entry for the
	/// player's current level.
	/// </summary>
	public MyBossSpecifications[] Levels;
	public GameObject SeasonTag;
	public UILabel season;
	/// <summary>
	/// Holds the last chosen rival car index. It is only reassigned when the player level is 1 to 5
	/// or a criminal ID is 1 to 3, so other values reuse the previous pick.
	/// </summary>
	int EnemyID;
	public Submenus submenus;
    public GameObject StreetRaceDisabled;
    public GameObject[] StreetRaceTrophies;
	
	//boss race
	[Header(" Boss Race Section")]
	[Space(20)]
	public CarsManager carsmanager;
	public int PlayerLevel;
	/// <summary>
	/// Index of the boss to race next within the current season. It is copied from Levels on each
	/// ShowRaceMenu and indexes every per-opponent array of level.
	/// </summary>
	public int  CurrentOponent;
	private GameObject LeveltoRead;
	//boss race speed bumb
	public GameObject _0_lvl_hurdle;
	public GameObject _1_lvl_hurdle;
	public GameObject _2_lvl_hurdle;
	public GameObject _3_lvl_hurdle;
	
	public GameObject _1_Fight;
	public GameObject _2_Fight;
	public GameObject _3_Fight;
	//beated bosses
	public GameObject _1_FightBeated;
	public GameObject _2_FightBeated;
	public GameObject _3_FightBeated;
	//boss race end
	//boss race begins
	public GameObject[] SeasonTrophies;
	public GameObject[] Stage_OponentMainAvatar;//photo of all oponents of a stage
	public UILabel OponentName;
	public UILabel RideName;
	public UILabel RideLevel;
	public UILabel Age;
	public UILabel Profession;
	public UILabel DriveStyle;
	public UILabel Strength;
	public UILabel ChallengeString;
	public UILabel CurrentProgress;
	public UILabel RideScore;
	/// <summary>
	/// Outcome passed to the race scene. Show methods roll it, and play methods may force it to
	/// true when the player's car score is at least the rival's.
	/// </summary>
	public bool isWin;
	/// <summary>
	/// Set by NoThanks so that the next PlayBossRace on an upgrade-required boss starts with a
	/// preset loss instead of reopening the upgrade popup.
	/// </summary>
	public bool isNoUpgrade;
	/// <summary>
	/// Boss data of the player's current season, assigned in ShowRaceMenu. ShowBossRaceMenu, Play,
	/// PlayBossRace and EnableMainOponentAvatar all read it, so ShowRaceMenu must run before them.
	/// </summary>
	MyBossSpecifications level;
    public GameObject Diffi_Score_Prnt;
	/// <summary>
	/// Reward chosen by the street and ranking show methods and sent as MissionManager.RaceReward
	/// when that race starts.
	/// </summary>
	public int RideReward;
	public GameObject[] DisableBossButtons;
	//boss race end

    //street race
    int score;
    
    /// <summary>
    /// Re-running the whole menu setup each time the object is enabled keeps season, lock and rival
    /// data in step with the latest saved progress.
    /// </summary>
    void OnEnable()
    {
        ShowContenct();
    }
    /// <summary>
    /// Opens the race menu at the player's current season, then shows that season's saved rank
    /// level. Sele_Season is set inside ShowRaceMenu, so the switch must follow that call, and a
    /// season outside 1..5 leaves the rank label unchanged.
    /// </summary>
    public void ShowContenct()
    {
        RaceMenu.SetActive(true);
        ShowRaceMenu();
        ssn1_RankLevel = datamanager.Ssn_1_RankLevel;
        ssn2_RankLevel = datamanager.Ssn_2_RankLevel;
        ssn3_RankLevel = datamanager.Ssn_3_RankLevel;
        ssn4_RankLevel = datamanager.Ssn_4_RankLevel;
        ssn5_RankLevel = datamanager.Ssn_5_RankLevel;
        switch (Sele_Season)
        {
            case 1:
                StreetRaceRank.text = "" + ssn1_RankLevel;
                break;
            case 2:
                StreetRaceRank.text = "" + ssn2_RankLevel;
                break;
            case 3:
                StreetRaceRank.text = "" + ssn3_RankLevel;
                break;
            case 4:
                StreetRaceRank.text = "" + ssn4_RankLevel;
                break;
            case 5:
                StreetRaceRank.text = "" + ssn5_RankLevel;
                break;
        }
    }
	public OponentLockBehaviour OponentsSpriteHandler;
	/// <summary>
	/// Difficulty tier 0..3 from the season's calculation; it selects the hurdle icon and the win
	/// odds in ShowBossRaceMenu.
	/// </summary>
	int HardnessLvl;
	//boss race complete
	[Header("QuickBoost PopUp")]
	[Space(10)]
	public UILabel Racesleft;

	
	[Space(10)]
	[Header("Change Car PopUp")]
	public UILabel Season_Label;


	[Space(20)]
	
	//Seasons
    //street race
    [Space(10)]
	[Header("Seasons Ranking")]
    [Header("Street Race")]
    public int s1_Ranking;
    public int s2_Ranking;
    public int s3_Ranking;
    public int s4_Ranking;
    public int s5_Ranking;
    [Header("Seasons Ranking")]
    public int ssn1_RankLevel;
    public int ssn2_RankLevel;
    public int ssn3_RankLevel;
    public int ssn4_RankLevel;
    public int ssn5_RankLevel;
    [Header("Ranks Sprites")]
    public UILabel StreetRaceRank;
    public GameObject[] CurrentRanks;
    public GameObject[] NextRanks;
	
	
	//most wanted
	[Header("Mostwanted Race")]
	[Space(20)]
	public CriminalDetails criminal_1;
	public CriminalDetails criminal_2;
	public CriminalDetails criminal_3;
	public GameObject FileTimer;
	public UILabel timer_label;
	/// <summary>
	/// Holds the last ranking-race level read for the displayed season; ShowContent uses it to gate
	/// the third menu button.
	/// </summary>
	public int temp;
	
	/// <summary>
	/// Scene name handed to Loading.Level before the "Loader" scene is loaded, so every race start
	/// in this class targets this scene.
	/// </summary>
	public string GameScene;
	/// <summary>
	/// Resets the view to the player's current season. For example, PlayerCurrentLevel 3 gives
	/// onScreenMenu 3 and Sele_Season 3, and shows the icon and boss at index 2. PlayerCurrentLevel
	/// must be 1..5 or the array lookups throw.
	/// </summary>
	public void ShowRaceMenu(){
		//intilisation
		Sele_Season = 0;
		onScreenMenu=1;
		CurrentLevel = datamanager.PlayerCurrentLevel;
		onScreenMenu = CurrentLevel;
		Sele_Season = onScreenMenu;
		//start
		ShowContent(onScreenMenu);
		//boss race
		for(int i=0;i<Bosses.Length;i++){
			Bosses[i].SetActive(false);
		}
		isNoUpgrade = false;
		PlayerLevel = datamanager.PlayerCurrentLevel;
		// CurrentOponent and level are refreshed here, after ShowContent, and the later
		// FocusButton call rebuilds the focused panel with these fresh values.
		CurrentOponent = Levels[PlayerLevel-1].CurrentOponent;
		level = Levels[PlayerLevel-1];
		for(int i=0;i<SeasonsIcons.Length;i++){
			SeasonsIcons[i].SetActive(false);
		}
		SeasonsIcons[PlayerLevel-1].SetActive(true);
		//end
		PlayCheckmark();
		FocusButton();
		// Turning the tag off and on again re-fires its components' OnEnable, replaying whatever
		// they do when shown, before the season number is written.
		SeasonTag.SetActive(false);
		SeasonTag.SetActive(true);
		season.text = ""+Sele_Season;
		Bosses[Sele_Season-1].SetActive(true);
	}
	private void PlayCheckmark(){}
	/// <summary>
	/// In case 3, SendMessage calls FocusButton on every component of this GameObject, including
	/// this one. focusedButtonID is already reset to 0 by then, so the street race panel opens.
	/// </summary>
	public void FocusButton(){
		switch(focusedButtonID){
		case 0:
			showStreetRaceMenu ();
			break;
		case 1:
			ShowBossRaceMenu ();
			break;
		case 2:
			showRankingRaceMenu ();
			break;
		case 3:
			focusedButtonID = 0;
			gameObject.SendMessage("FocusButton");
			break;
		case 4:
			ShowMostwantedMenu();
			break;
		}
		
	}
	/// <summary>
	/// Builds the locked or unlocked view for the displayed season. The lock test reads Levels at
	/// onScreenMenu and the finished test reads it at Sele_Season; both hold the same value when
	/// called from ShowRaceMenu, NextLevel or PrevLevel.
	/// </summary>
	void ShowContent(int menu){
				ChangeSpriteIndex();
        		Diffi_Score_Prnt.SetActive(false);
				if(!Levels[onScreenMenu-1].isAmLocked){
					UnlockedContent.SetActive(true);
					PlayCheckmark();
					// A finished season keeps its content visible but turns off both the collider
					// and the UIButton, so the race button cannot be pressed, and shows
					// DisabledButton in its place.
					if(Levels[Sele_Season-1].isFinished){
						Racebutton.GetComponent<BoxCollider>().enabled = false;
						Racebutton.GetComponent<UIButton>().isEnabled = false;
						DisabledButton.SetActive(true);
						isSeasonFinished = true;
					}
					else{
						Racebutton.GetComponent<BoxCollider>().enabled = true;
						Racebutton.GetComponent<UIButton>().isEnabled = true;
						DisabledButton.SetActive(false);
						isSeasonFinished = false;
					}
					Bosses[onScreenMenu-1].SetActive(true);
					FocusButton();
					isSeasonUnlocked = true;
				}
				else{
					// A locked season hides its content, stops the centre button animation and
					// disables only the race button's collider. The season's boss image is still
					// shown.
					UnlockedContent.SetActive(false);
					CentreButtonParent.GetComponent<Animation>().Stop();
					Racebutton.GetComponent<BoxCollider>().enabled = false;
					Bosses[onScreenMenu-1].SetActive(true);
					isSeasonUnlocked = false;
				}
				// Runs after the lock branch so the season-specific lock text can replace the
				// DisabledButton state set above.
				LevelStatCheck(onScreenMenu);
                //street race rank checking limitation
                temp = PlayerPrefs.GetInt("Season_" + Sele_Season + "_RankingRaceLevel");
                if (temp <= 1)
                {
                    StreetRaceDisabled.SetActive(true);
                    menubuttons[2].GetComponent<UIButton>().isEnabled = false;
                    StreetRaceTrophies[Sele_Season - 1].SetActive(true);
                }
                else
                {
                    StreetRaceDisabled.SetActive(false);
                    menubuttons[2].GetComponent<UIButton>().isEnabled = true;
                }
	}

    public void LevelStatCheck(int ID)
    {
        // All four descriptions are hidden first so that only the displayed season's text, if any,
        // remains. Season 1 and any ID outside 2..5 leave them all hidden.
        Level_2_LockDescription.SetActive(false);
        Level_3_LockDescription.SetActive(false);
        Level_4_LockDescription.SetActive(false);
        Level_5_LockDescription.SetActive(false);
        switch (ID)
        {
            case 2:
                if (oponentmanager.Level_2.isAmLocked)
                {
                    // Hiding DisabledButton lets the lock text take its place, and stopping the
                    // centre animation keeps the locked button still.
                    DisabledButton.SetActive(false);
                    Level_2_LockDescription.SetActive(true);
                    CentreButtonParent.GetComponent<Animation>().Stop();
                }
                break;
            case 3:
                if (oponentmanager.Level_3.isAmLocked)
                {
                    DisabledButton.SetActive(false);
                    Level_3_LockDescription.SetActive(true);
                    CentreButtonParent.GetComponent<Animation>().Stop();
                }
                break;
            case 4:
                if (oponentmanager.Level_4.isAmLocked)
                {
                    DisabledButton.SetActive(false);
                    Level_4_LockDescription.SetActive(true);
                    CentreButtonParent.GetComponent<Animation>().Stop();
                }
                break;
            case 5:
                if (oponentmanager.Level_5.isAmLocked)
                {
                    DisabledButton.SetActive(false);
                    Level_5_LockDescription.SetActive(true);
                    CentreButtonParent.GetComponent<Animation>().Stop();
                }
                break;
        }
    }
	/// <summary>
	/// Moves to the next season, wrapping from 5 back to 1; for example, onScreenMenu 5 becomes 1.
	/// Open sub-panels and all bosses are hidden first so ShowContent can re-enable only the new
	/// season's boss.
	/// </summary>
	public void NextLevel(){
		DisableAllMenus();
        Diffi_Score_Prnt.SetActive(false);
		for(int i=0;i<Bosses.Length;i++){
			Bosses[i].SetActive(false);
		}
		if(onScreenMenu<5){
			onScreenMenu++;
			Sele_Season = onScreenMenu;
			ShowContent(onScreenMenu);	
		}else{
			onScreenMenu=1;
			Sele_Season = onScreenMenu;
			ShowContent(onScreenMenu);	
		}
		// Toggled off and on to replay the tag's show effect, then relabelled with the new season
		// number.
		SeasonTag.SetActive(false);
		SeasonTag.SetActive(true);
		season.text = ""+Sele_Season;
	}
	/// <summary>
	/// Mirror of NextLevel: onScreenMenu 1 wraps to 5, and 3 becomes 2.
	/// </summary>
	public void PrevLevel(){
		DisableAllMenus();
        Diffi_Score_Prnt.SetActive(false);
		for(int i=0;i<Bosses.Length;i++){
			Bosses[i].SetActive(false);
		}
		if(onScreenMenu>1){
			onScreenMenu--;
			Sele_Season = onScreenMenu;
			ShowContent(onScreenMenu);	
		}else{
			onScreenMenu=5;
			Sele_Season = onScreenMenu;
			ShowContent(onScreenMenu);	
		}
		SeasonTag.SetActive(false);
		SeasonTag.SetActive(true);
		season.text = ""+Sele_Season;
	}

	/// <summary>
	/// Records the menu being left in recentmenuindex before switching, so back navigation can
	/// return to it.
	/// </summary>
	public void MostWantedPressed(){
		RaceMenu.SetActive(false);
		MostWantedMenu.SetActive(true);
		menumanager.recentmenuindex = menumanager.currentmenuindex;
		menumanager.currentmenuindex = MenuIndex.atMostWantedMenu;
	}
	public void RankingRacePressed(){
		RaceMenu.SetActive(false);
		RankingRaceMenu.SetActive(true);
		menumanager.recentmenuindex = menumanager.currentmenuindex;
		menumanager.currentmenuindex = MenuIndex.atRankingRaceMenu;
	}
    public void StreetRacePressed()
    {
        RaceMenu.SetActive(false);
        StreetRaceMenu.SetActive(true);
        menumanager.recentmenuindex = menumanager.currentmenuindex;
        menumanager.currentmenuindex = MenuIndex.atStreetRaceMenu;
    }
	/// <summary>
	/// If a power bonus is already banked, the player sees the already-activated popup instead of
	/// the purchase popup. Either way the race menu is hidden, and the menu index tells NoThanks
	/// which popup is open.
	/// </summary>
	public void QuickBoosPressed(){
        if (datamanager.PowerBonusCount > 0)
        {
            menumanager.PowerAlreadyActivatedPopUp.SetActive(true);
            RaceMenu.SetActive(false);
            menumanager.currentmenuindex = MenuIndex.atPowerPreActivated;
        }
        else
        {
            RaceMenu.SetActive(false);
            menumanager.QuickBoostPopUp.SetActive(true);
            menumanager.currentmenuindex = MenuIndex.atQuickBoost;
        }
	}
	//helping methods
	public void ChangeSpriteIndex(){
		switch(onScreenMenu){
			case 1:
				UnhighlightSprites();
				_1stSprite.color = HighlightedColor;
				break;
			case 2:
				UnhighlightSprites();
				_2ndSprite.color = HighlightedColor;
				break;
			case 3:
				UnhighlightSprites();
				_3rdSprite.color = HighlightedColor;
				break;
			case 4:	
				UnhighlightSprites();
				_4thSprite.color = HighlightedColor;
				break;
			case 5:
				UnhighlightSprites();
				_5thSprite.color = HighlightedColor;
					break;
		}
	}
	/// <summary>
	/// Sets only the four sprites other than the displayed one, so ChangeSpriteIndex can colour the
	/// fifth right after.
	/// </summary>
	public void UnhighlightSprites(){
		switch(onScreenMenu){
			case 1:
				_2ndSprite.color = UnHighlightedColor;
				_3rdSprite.color = UnHighlightedColor;
				_4thSprite.color = UnHighlightedColor;
				_5thSprite.color = UnHighlightedColor;
				break;
			case 2:
				_1stSprite.color = UnHighlightedColor;
				_3rdSprite.color = UnHighlightedColor;
				_4thSprite.color = UnHighlightedColor;
				_5thSprite.color = UnHighlightedColor;
				break;
			case 3:
				_1stSprite.color = UnHighlightedColor;
				_2ndSprite.color = UnHighlightedColor;
				_4thSprite.color = UnHighlightedColor;
				_5thSprite.color = UnHighlightedColor;
				break;
			case 4:
				_1stSprite.color = UnHighlightedColor;
				_2ndSprite.color = UnHighlightedColor;
				_3rdSprite.color = UnHighlightedColor;
				_5thSprite.color = UnHighlightedColor;
				break;
			case 5:
				_1stSprite.color = UnHighlightedColor;
				_2ndSprite.color = UnHighlightedColor;
				_3rdSprite.color = UnHighlightedColor;
				_4thSprite.color = UnHighlightedColor;
				break;
		}
		
	}

	public void DisableAllMenus(){
        StreetRaceMenu.SetActive(false);
		MostWantedMenu.SetActive(false);
		RankingRaceMenu.SetActive(false);
	}

    /// <summary>
    /// Prepares the street race panel. It hides other panels and cars and refreshes rank data, then
    /// restores or rolls the rival score and makes the win roll that PlayStreetRace later uses.
    /// </summary>
    public void showStreetRaceMenu()
    {
        carsmanager.Dis_Cars();
        DisableAllMenus();
        StreetRaceMenu.SetActive(true);
        SetSeasonsRanking();

        //check count
        bool isPlayedStreetRace ;
        //check already played
        if (PlayerPrefs.HasKey("isStreetRacePlayed"))
        {
            if (PlayerPrefs.GetInt("isStreetRacePlayed") == 1)
            {
                isPlayedStreetRace = true;
            }
            else
            {
                isPlayedStreetRace = false;
            }

        }
        else
        {
            PlayerPrefs.SetInt("isStreetRacePlayed", 0);
            isPlayedStreetRace = false;
        }
        if (isPlayedStreetRace == false)
        {
            
            // While the flag is not 1, a stored score is reused, so reopening the panel shows the
            // same rival; only a missing key triggers a fresh roll.
            if (PlayerPrefs.HasKey("StreetRaceScore"))
            {
                score = PlayerPrefs.GetInt("StreetRaceScore");
            }
            else
            {
                // Random.Range with int arguments excludes the maximum, so a car score of 100
                // gives a rival score from 90 to 109.
                score = Random.Range((carsmanager.C_CarScore - 10), (carsmanager.C_CarScore + 10));
                PlayerPrefs.SetInt("StreetRaceScore", score);
                PlayerPrefs.SetInt("isStreetRacePlayed", 0);
                isPlayedStreetRace = false;
            }
        }
        else
        {
            // When the flag is 1, a new rival score is rolled and stored, and the flag is cleared
            // so the next visit reuses that score.
            score = Random.Range((carsmanager.C_CarScore - 10), (carsmanager.C_CarScore + 10));
            PlayerPrefs.SetInt("StreetRaceScore", score);
            PlayerPrefs.SetInt("isStreetRacePlayed", 0);
            isPlayedStreetRace = false;
        }
        
        // A rival above the player's score earns the higher reward of 1625 and shows the second
        // hurdle icon; an equal or lower rival earns 1525 and shows the first. All hurdles are
        // hidden first so exactly one shows.
        if (score > carsmanager.C_CarScore)
        {
            Diffi_Score_Prnt.SetActive(true);
            _0_lvl_hurdle.SetActive(false);
            _1_lvl_hurdle.SetActive(false);
            _2_lvl_hurdle.SetActive(false);
            _3_lvl_hurdle.SetActive(false);
            RideReward = 1625;
            RideScore.text = "" + RideReward;
            _2_lvl_hurdle.SetActive(true);
        }
        else
        {
            Diffi_Score_Prnt.SetActive(true);
            _0_lvl_hurdle.SetActive(false);
            _1_lvl_hurdle.SetActive(false);
            _2_lvl_hurdle.SetActive(false);
            _3_lvl_hurdle.SetActive(false);
            RideReward = 1525;
            RideScore.text = "" + RideReward;
            _1_lvl_hurdle.SetActive(true);
        }

        // Published here and again in PlayStreetRace from the same score field.
        MissionManager.EnemyCarScore = score;

        // The roll runs from 0 to 19, and eight of those values count as a win, a 40% chance.
        int WinChance = Random.Range(0, 20);
        if (WinChance == 3 || WinChance == 6 || WinChance == 9 || WinChance == 11 || WinChance == 14 || WinChance == 16 || WinChance == 17 || WinChance == 18)
        {
            isWin = true;
            MissionManager.isWin = isWin;
        }
        else
        {
            isWin = false;
            MissionManager.isWin = isWin;
        }
    }
    /// <summary>
    /// Starts a street race only when the current car's level matches the displayed season;
    /// otherwise it opens the change-car popup labelled with that season.
    /// </summary>
    public void PlayStreetRace()
    {
        if (CheckCarStatus(Sele_Season) == false)
        {
            menumanager.ChangeCarPopUp.SetActive(true);
            Season_Label.text = "" + Sele_Season;
        }
        else
        {
            MissionManager.RaceType = "StreetRace";
            MissionManager.PlayerIndex = carsmanager.C_CarID;
            MissionManager.PlayerCarName = carsmanager.cars_specs[carsmanager.C_CarID].myName;
            MissionManager.PlayerCarScore = carsmanager.C_CarScore;
            MissionManager.PlayerCarCategory = carsmanager.cars_specs[carsmanager.C_CarID].engineclass;
            // The rival car comes from a block of five per player level: level 1 picks 0..4, level
            // 2 picks 5..9, and so on up to 20..24 at level 5. The block follows
            // PlayerCurrentLevel, not the displayed season.
            switch (datamanager.PlayerCurrentLevel)
            {
                case 1:
                    EnemyID = Random.Range(0, 5);
                    MissionManager.EnemyIndex = EnemyID;
                    break;
                case 2:
                    EnemyID = Random.Range(5, 10);
                    MissionManager.EnemyIndex = EnemyID;
                    break;
                case 3:
                    EnemyID = Random.Range(10, 15);
                    MissionManager.EnemyIndex = EnemyID;
                    break;
                case 4:
                    EnemyID = Random.Range(15, 20);
                    MissionManager.EnemyIndex = EnemyID;
                    break;
                case 5:
                    EnemyID = Random.Range(20, 25);
                    MissionManager.EnemyIndex = EnemyID;
                    break;
            }
            MissionManager.EnemyCarScore = score;
            // EnemyID indexes cars_specs, so cars_specs needs at least 25 entries for a level 5
            // pick.
            MissionManager.EnemyCarCategory = carsmanager.cars_specs[EnemyID].engineclass;
            MissionManager.EnemyCarName = carsmanager.cars_specs[EnemyID].myName;
            CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
            MissionManager.NitroStage = PlayerCarSpec.Nitrous_Stage;
            MissionManager.RaceReward = RideReward;
            int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
            // The vinyl reward is looked up in the car's RewardMoney array at its current vinyl
            // index.
            MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];

            // A car score at least equal to the rival's forces a win; otherwise the roll made in
            // showStreetRaceMenu stands.
            if (carsmanager.C_CarScore >= score)
            {
                isWin = true;
            }
            MissionManager.isWin = isWin;
            MissionManager.PlayerLevel = datamanager.PlayerCurrentLevel;
            MissionManager.SelectedSeason = Sele_Season;
            // Loading.Level is set before the Loader scene loads, because that field is how the
            // target scene is passed on.
            Loading.Level = GameScene;
            Application.LoadLevel("Loader");
        }



    }
	/// <summary>
	/// Same flow as showStreetRaceMenu but with its own PlayerPrefs keys, so street and ranking
	/// rivals are stored separately.
	/// </summary>
	public void showRankingRaceMenu(){
		carsmanager.Dis_Cars();
		DisableAllMenus();
		RankingRaceMenu.SetActive(true);
        //check count
        bool isPlayedStreetRace;
        //check already played
        if (PlayerPrefs.HasKey("isRankingtRacePlayed"))
        {
            if (PlayerPrefs.GetInt("isRankingtRacePlayed") == 1)
            {
                isPlayedStreetRace = true;
            }
            else
            {
                isPlayedStreetRace = false;
            }

        }
        else
        {
            PlayerPrefs.SetInt("isRankingtRacePlayed", 0);
            isPlayedStreetRace = false;
        }
        if (isPlayedStreetRace == false)
        {

            if (PlayerPrefs.HasKey("RankingRaceScore"))
            {
                score = PlayerPrefs.GetInt("RankingRaceScore");
            }
            else
            {
                score = Random.Range((carsmanager.C_CarScore - 10), (carsmanager.C_CarScore + 10));
                PlayerPrefs.SetInt("RankingRaceScore", score);
                PlayerPrefs.SetInt("isRankingtRacePlayed", 0);
                isPlayedStreetRace = false;
            }
        }
        else
        {
            score = Random.Range((carsmanager.C_CarScore - 10), (carsmanager.C_CarScore + 10));
            PlayerPrefs.SetInt("RankingRaceScore", score);
            PlayerPrefs.SetInt("isRankingtRacePlayed", 0);
            isPlayedStreetRace = false;
        }
		// A stronger rival pays 1265 and shows the first hurdle icon; otherwise the race pays 985
		// and shows the zero hurdle icon.
		if(score>carsmanager.C_CarScore){
			Diffi_Score_Prnt.SetActive(true);
			_0_lvl_hurdle.SetActive(false);
			_1_lvl_hurdle.SetActive(false);
			_2_lvl_hurdle.SetActive(false);
			_3_lvl_hurdle.SetActive(false);
			RideReward = 1265;
			RideScore.text = ""+RideReward;
			_1_lvl_hurdle.SetActive(true);
		}
		else{
			Diffi_Score_Prnt.SetActive(true);
			_0_lvl_hurdle.SetActive(false);
			_1_lvl_hurdle.SetActive(false);
			_2_lvl_hurdle.SetActive(false);
			_3_lvl_hurdle.SetActive(false);
			RideReward = 985;
			RideScore.text = ""+RideReward;
			_0_lvl_hurdle.SetActive(true);
		}
        MissionManager.EnemyCarScore = score;
        // The roll runs from 0 to 17, and seven of those outcomes count as a win, about 39%.
        int WinChance = Random.Range(0, 18);
        if (WinChance == 3 || WinChance == 6 || WinChance == 9 || WinChance == 11 || WinChance == 14 || WinChance == 16 || WinChance == 17 || WinChance == 18)
        {
            isWin = true;
            MissionManager.isWin = isWin;
        }
        else
        {
            isWin = false;
            MissionManager.isWin = isWin;
        }
	}

    /// <summary>
    /// Same checks and data as PlayStreetRace, plus the opponent avatar and type tags for a ranking
    /// race.
    /// </summary>
    public void PlayRankingRace()
    {
		if(CheckCarStatus(Sele_Season)==false){
			menumanager.ChangeCarPopUp.SetActive(true);
			Season_Label.text = ""+Sele_Season;
		}
		else{
			MissionManager.RaceType = "RankingRace";
            MissionManager.OponentAvtar = "none";
            MissionManager.OponentType = "RankRaceOponent";
			MissionManager.PlayerLevel = datamanager.PlayerCurrentLevel;
            MissionManager.SelectedSeason = Sele_Season;
            MissionManager.PlayerIndex = carsmanager.C_CarID;
            MissionManager.PlayerCarScore = carsmanager.C_CarScore;
            MissionManager.PlayerCarName = carsmanager.cars_specs[carsmanager.C_CarID].myName;
            MissionManager.PlayerCarCategory = carsmanager.cars_specs[carsmanager.C_CarID].engineclass;
			switch(datamanager.PlayerCurrentLevel){
				case 1:
					EnemyID = Random.Range(0,5);
					MissionManager.EnemyIndex = EnemyID;
				break;
				case 2:
					EnemyID = Random.Range(5,10);
					MissionManager.EnemyIndex = EnemyID;
				break;
				case 3:
					EnemyID = Random.Range(10,15);
					MissionManager.EnemyIndex = EnemyID;
				break;
				case 4:
					EnemyID = Random.Range(15,20);
					MissionManager.EnemyIndex = EnemyID;
				break;
				case 5:
					EnemyID = Random.Range(20,25);
					MissionManager.EnemyIndex = EnemyID;
				break;
			}
            // The rival score shown in the menu is the one sent to the race.
            MissionManager.EnemyCarScore = score;
			MissionManager.EnemyCarCategory = carsmanager.cars_specs[EnemyID].engineclass;
			MissionManager.EnemyCarName = carsmanager.cars_specs[EnemyID].myName;
			CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
			MissionManager.NitroStage = PlayerCarSpec.Nitrous_Stage;
			MissionManager.RaceReward = RideReward;
			int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
			MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];
			MissionManager.PlayerLevel = datamanager.PlayerCurrentLevel;
			MissionManager.SelectedSeason = Sele_Season;

			// As in the street race, a car score of at least the rival's forces the win; otherwise
			// the roll made by the menu stands.
			if(carsmanager.C_CarScore>=score){
				isWin = true;
			}
			MissionManager.isWin = isWin;
			Loading.Level = GameScene;
			Application.LoadLevel("Loader");
		}
	}
	/// <summary>
	/// Fills the boss panel for the player's current season and boss, then rolls the outcome by
	/// difficulty tier.
	/// </summary>
	public void ShowBossRaceMenu()
    {
        Diffi_Score_Prnt.SetActive(true);
        MyBossSpecifications levelSpecs = Levels[PlayerLevel-1];
		//street race variables show
		OponentName.text = levelSpecs.OponentsName[CurrentOponent];
		RideName.text = ""+levelSpecs.OponentsRideName[CurrentOponent];
		RideLevel.text = ""+levelSpecs.OponentRidelvl[CurrentOponent];
		Age.text = ""+levelSpecs.OponentsAge[CurrentOponent];
		Profession.text = ""+levelSpecs.OponentsProfession[CurrentOponent];
		DriveStyle.text = ""+levelSpecs.OponentsDriveStyle[CurrentOponent];
		Strength.text = ""+levelSpecs.OponentsStrenght[CurrentOponent];
		RideScore.text = ""+levelSpecs.RaceReward[CurrentOponent];
		// The challenge text and progress come from the level's own CurrentOponent. Progress is
		// shown 1-based, so boss index 0 displays as 1.
		ChallengeString.text = ""+levelSpecs.ChalangeStrings[levelSpecs.CurrentOponent];
        CurrentProgress.text = (levelSpecs.CurrentOponent + 1).ToString();
        //end street race variable
		
		//show difficulity level mirror
		HardnessLvl = level.DifficulityLevelCalculation();
		//show on Fight button second hurdle
		_0_lvl_hurdle.SetActive(false);
		_1_lvl_hurdle.SetActive(false);
		_2_lvl_hurdle.SetActive(false);
		_3_lvl_hurdle.SetActive(false);
		switch(HardnessLvl){
		case 0:
			_0_lvl_hurdle.SetActive(true);
			isWin = true;
			break;
		case 1:
			_1_lvl_hurdle.SetActive(true);
				if(level.isUpgradeReq){
					isWin = false;
				}else{
					int WinChance = Random.Range(0,18);
							if(WinChance==3 || WinChance==6 || WinChance==9 || WinChance==11 || WinChance ==14 || WinChance==16){
								isWin = true;
							}else{
								isWin = false;
							}
				}
			break;
		case 2:
			_2_lvl_hurdle.SetActive(true);
			if(level.isUpgradeReq){
				isWin = false;
			}else{
				int WinChance = Random.Range(0,18);
				if(WinChance==3 || WinChance==6 || WinChance==9 || WinChance==11){
					isWin = true;
				}else{
					isWin = false;
				}
			}
			break;
		case 3:
			_3_lvl_hurdle.SetActive(true);
			if(level.isUpgradeReq){
				isWin = false;
			}else{
				int WinChance = Random.Range(0,18);
				if(WinChance==3 || WinChance==6 || WinChance==9){
					isWin = true;
				}else{
					isWin = false;
				}
			}
			break;
		}
		//end difficulty level mirror
		
		//season trophy status
		for(int i=0;i<SeasonTrophies.Length;i++){
			SeasonTrophies[i].SetActive(false);
		}		
		SeasonTrophies[PlayerLevel-1].SetActive(true);
		//enable main oponent avatar
		EnableMainOponentAvatar();
	}
	
	/// <summary>
	/// Builds a boss race from level and CurrentOponent and loads it. The first boss of season 1 is
	/// always a win. Elsewhere, a car score at least equal to the boss ride level forces a win;
	/// otherwise the passed win value is used.
	/// </summary>
	private void Play(bool win){
		MissionManager.RaceType = "BossRace";
		MissionManager.PlayerIndex = carsmanager.C_CarID;
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
        MissionManager.PlayerCarName = carsmanager.cars_specs[carsmanager.C_CarID].myName;
        MissionManager.PlayerCarCategory = carsmanager.cars_specs[carsmanager.C_CarID].engineclass;
		MissionManager.BossID = CurrentOponent;
		// Boss indexes 2, 6 and 9 pay a gold reward; this method only ever sets the flag to true.
		if(MissionManager.BossID==2 || MissionManager.BossID == 6 || MissionManager.BossID == 9){
			MissionManager.isGoldReward = true;
		}
		MissionManager.EnemyIndex = level.CarsId[CurrentOponent];
		MissionManager.EnemyCarScore = level.OponentRidelvl[CurrentOponent];
		MissionManager.EnemyCarName = level.OponentsRideName[CurrentOponent];
		// The enemy category is taken from the player's own car, not from the boss car.
		MissionManager.EnemyCarCategory = carsmanager.cars_specs[carsmanager.C_CarID].engineclass;
		MissionManager.RaceReward = level.RaceReward[CurrentOponent];
		if (Sele_Season == 1 && CurrentOponent == 0){
			isWin = true;
			MissionManager.isWin = isWin;
			
		}else{
			if(carsmanager.C_CarScore>=level.OponentRidelvl[CurrentOponent]){
				win = true;
				isWin = win;
			}else{
				isWin = win;
			}
			MissionManager.isWin = isWin;
		}
		CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
		MissionManager.NitroStage = PlayerCarSpec.Nitrous_Stage;
		int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
		MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];
		MissionManager.PlayerLevel = datamanager.PlayerCurrentLevel;
		MissionManager.SelectedSeason = Sele_Season;
		MissionManager.CurrentOponent = level.CurrentOponent;
		//Power related set temp data store
		if(PlayerPrefs.GetInt("P_PowerBonus")>0){
			PlayerPrefs.SetInt("P_PowerBonus",PlayerPrefs.GetInt("P_PowerBonus")-1);
			datamanager.UserPrefRead();
		}
		Loading.Level = GameScene;
		Application.LoadLevel("Loader");
	}
	/// <summary>
	/// Returns true only when the current car's level equals the season number; a season outside
	/// 1..5 returns false.
	/// </summary>
	public bool CheckCarStatus(int SelectedSeason){
		bool MyReturn = false;
		switch(SelectedSeason){
			case 1:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==1){
					MyReturn = true;
				}else{
					MyReturn = false;
				}
				break;
			case 2:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==2){
					MyReturn = true;
				}else{
					MyReturn = false;
				}
				break;
			case 3:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==3){
					MyReturn = true;
				}else{
					MyReturn = false;
				}
				break;
			case 4:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==4){
					MyReturn = true;
				}else{
					MyReturn = false;
				}
				break;
			case 5:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==5){
					MyReturn = true;
				}else{
					MyReturn = false;
				}
				break;
		}
		return MyReturn;
	}
	/// <summary>
	/// Gatekeeper for the boss race button. The car's level must equal PlayerLevel, or the
	/// change-car popup opens. A boss with no upgrade requirement starts with the outcome rolled in
	/// ShowBossRaceMenu. A boss that needs an upgrade opens the upgrade popup, unless NoThanks
	/// already set isNoUpgrade; then it starts with a preset loss that Play may still turn into a
	/// win by score.
	/// </summary>
	public void PlayBossRace(){
		// Re-runs the season's difficulty calculation before isUpgradeReq is read; its return
		// value is not used here.
		level.DifficulityLevelCalculation();
		switch(PlayerLevel){
		case 1:
			if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==1){
				if(!level.isUpgradeReq){
					Play(isWin);
				}else{
					if(isNoUpgrade){
						Play(false);
					}else{
						menumanager.UpgradeReqPopUp.SetActive(true);
					}
				}
			}
			else{
				// The change-car popup shows which season's car level is needed.
				menumanager.ChangeCarPopUp.SetActive(true);
				Season_Label.text = "1";
			}
			break;
			case 2:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==2){
					if(!level.isUpgradeReq){
						Play(isWin);
					}else{
						if(isNoUpgrade){
							Play(false);
						}else{
							menumanager.UpgradeReqPopUp.SetActive(true);
						}
					}
				}
				else{
					menumanager.ChangeCarPopUp.SetActive(true);
					Season_Label.text = "2";
				}
				break;
			case 3:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==3){
					if(!level.isUpgradeReq){
						Play(isWin);
					}else{
						if(isNoUpgrade){
							Play(false);
						}else{
							menumanager.UpgradeReqPopUp.SetActive(true);
						}
					}
				}
				else{
					menumanager.ChangeCarPopUp.SetActive(true);
					Season_Label.text = "3";
				}
				break;
			case 4:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==4){
					if(!level.isUpgradeReq){
						Play(isWin);
					}else{
						if(isNoUpgrade){
							Play(false);
						}else{
							menumanager.UpgradeReqPopUp.SetActive(true);
						}
					}
				}
				else{
					menumanager.ChangeCarPopUp.SetActive(true);
					Season_Label.text = "4";
				}
				break;
			case 5:
				if(carsmanager.cars_specs[carsmanager.C_CarID].CarLevel==5){
					if(!level.isUpgradeReq){
						Play(isWin);
					}else{
						if(isNoUpgrade){
							Play(false);
						}else{
							menumanager.UpgradeReqPopUp.SetActive(true);
						}
					}
				}
				else{
					menumanager.ChangeCarPopUp.SetActive(true);
					Season_Label.text = "5";
				}
				break;
		}
	}
	/// <summary>
	/// Shows the most-wanted file timer in its non-criminal mode; the flag must be set before
	/// ShowFileTimer reads it.
	/// </summary>
	public void ShowFileTimer(){
		MostWantedMenu.SetActive(true);
		oponentmanager.isCriminalMenu = false;
		oponentmanager.ShowFileTimer();
	}
	/// <summary>
	/// Tells the notification object to delay its read and reloads the criminals. The index is then
	/// set to a race sub-menu, which GoToGarage maps to its own return state.
	/// </summary>
	public void ShowMostwantedMenu(){
		DisableAllMenus();
		MostWantedMenu.SetActive(true);
		menumanager.Sch_Notifications.SendMessage("DelayNotificationRead");
		oponentmanager.ReadCriminal();
		menumanager.currentmenuindex = MenuIndex.atRaceSubMenu;
	}
	/// <summary>
	/// Opens the criminal view; isCriminalMenu is set before the timer and criminal data are read.
	/// </summary>
	public void ShowMostwantedCriminal(){
		DisBannerMenus();
		RaceMenu.SetActive(false);
		oponentmanager.isCriminalMenu = true;
		oponentmanager.ShowFileTimer();
		CriminalMenu.SetActive(true);
		menumanager.Sch_Notifications.SendMessage("DelayNotificationRead");
		oponentmanager.ReadCriminal();
		menumanager.currentmenuindex = MenuIndex.atCriminalMenu;
	}
	/// <summary>
	/// Loads a most-wanted race against one of three criminals. The outcome is always a win, and
	/// only criminal 3 sets a gold reward. An ID other than 1..3 leaves the reward, enemy and
	/// avatar at their earlier values.
	/// </summary>
	public void PlayMostWanted(int CriminalID){
		MissionManager.PlayerCarScore = carsmanager.C_CarScore;
		MissionManager.SelectedSeason = Sele_Season;
		switch(CriminalID){
		case 1:
			MissionManager.RaceReward = criminal_1.myReward;
			MissionManager.EnemyIndex = criminal_1.myID;
			EnemyID = criminal_1.myID;
			// The avatar name is built from the criminal's sprite ID; for example, sprite 4 gives
			// "criminal_4".
			MissionManager.OponentAvtar = "criminal_"+criminal_1.myspriteID ;
			break;
		case 2:
			MissionManager.RaceReward = criminal_2.myReward;
			MissionManager.EnemyIndex = criminal_2.myID;
			EnemyID = criminal_2.myID;
			MissionManager.OponentAvtar = "criminal_"+criminal_2.myspriteID ;
			break;
		case 3:
			MissionManager.RaceReward = criminal_3.myReward;
			MissionManager.EnemyIndex = criminal_3.myID;
			EnemyID = criminal_3.myID;
			MissionManager.OponentAvtar = "criminal_"+criminal_3.myspriteID ;
			MissionManager.isGoldReward = true;
			break;
		}
		MissionManager.OponentType = "Medium";
		MissionManager.RaceType = "MostWanted";
		isWin = true;
		MissionManager.isWin = isWin;
		CarSpecs PlayerCarSpec = carsmanager.cars_specs[carsmanager.C_CarID];
		MissionManager.NitroStage = PlayerCarSpec.Nitrous_Stage;
		int CurrentVinylIndex = PlayerCarSpec.CurrentVinylIndex;
		MissionManager.VinylReward = PlayerCarSpec.RewardMoney[CurrentVinylIndex];
		MissionManager.EnemyCarName = carsmanager.cars_specs[EnemyID].CarName;
		Loading.Level = GameScene;
		Application.LoadLevel("Loader");
	}
	//boss race start
	//SeasonsIcons
	public void NoThanks(){
		isNoUpgrade = true;
		menumanager.UpgradeReqPopUp.SetActive(false);
		menumanager.ChangeCarPopUp.SetActive(false);
		menumanager.QuickBoostPopUp.SetActive(false);
        menumanager.PowerAlreadyActivatedPopUp.SetActive(false);
		switch(menumanager.currentmenuindex){
			case  MenuIndex.atBoostActivated:
				menumanager.currentmenuindex = MenuIndex.atRaceMenu;
			break;
			case  MenuIndex.atQuickBoost:
				menumanager.currentmenuindex = MenuIndex.atRaceMenu;
				// The fourth animated button is stopped only when leaving the quick-boost popup.
				menuAnimButtons[3].GetComponent<Animation>().Stop();
			break;
			case MenuIndex.atNoCoins_frm_Quickboost:
				menumanager.currentmenuindex = MenuIndex.atRaceMenu;
			break;
		}
	}
	/// <summary>
	/// Setting focus to 0 makes the next FocusButton call, for example the one in ShowRaceMenu,
	/// open the street race panel.
	/// </summary>
	public void StreetRaceMenuFocus(){
		focusedButtonID = 0;
	}
	/// <summary>
	/// Starts the boss race directly with a preset loss. Play still turns it into a win if the car
	/// score reaches the boss ride level or it is the first boss of season 1.
	/// </summary>
	public void RaceAnyway(){
		menumanager.UpgradeReqPopUp.SetActive(false);
		isWin = false;
		MissionManager.isWin = isWin;
		Play(isWin);
	}
	/// <summary>
	/// Leaves the upgrade popup for the upgrades screen and marks the index as atUpg_frm_Race so
	/// back navigation returns to the race menu. isToDisplay is set before DisableMenu runs.
	/// </summary>
	public void UpgradeCar(){
		menumanager.UpgradeReqPopUp.SetActive(false);
		menumanager.BossRaceMenu.SetActive(false);
		menumanager.RaceMenu.GetComponent<MyBehaviour>().isToDisplay = true;
		menumanager.RaceMenu.GetComponent<MyBehaviour>().DisableMenu();
		menumanager.CarsMenu.SetActive(true);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().CarShowCaseMenu.SetActive(false);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().GarageMenu.SetActive(false);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().ShowUpgradesMenu();
		menumanager.currentmenuindex = MenuIndex.atUpg_frm_Race;
		menumanager.Rig_Cam.SetActive(false);
	}
	/// <summary>
	/// Opens the garage with the rig camera and records where the player came from. The boss race
	/// menu and the race sub-menu map to their own garage states; anything else maps to the plain
	/// garage state.
	/// </summary>
	public void GoToGarage(){
		menumanager.ChangeCarPopUp.SetActive(false);
		menumanager.BossRaceMenu.SetActive(false);
		menumanager.MenuRace.GetComponent<RaceMenuBehaviour>().Diffi_Score_Prnt.SetActive(false);
		menumanager.RaceMenu.GetComponent<MyBehaviour>().DisableMenu();
		menumanager.MainMenu.SetActive(false);
		menumanager.CarsMenu.SetActive(true);
		menumanager.Menu_Cam.SetActive(false);
		menumanager.Rig_Cam.SetActive(true);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().CustomizationMenu.SetActive(false);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().CarShowCaseMenu.SetActive(false);
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().GarageMenu.SetActive(true);
		menumanager.GarageMenuChild.GetComponent<GarageMenu>().ShowGarageMenu();
		menumanager.CarsMenu.GetComponent<PurchaseCarMenu>().MenuButtons.SetActive(true);
		menumanager.GarageMenuChild.GetComponent<GarageMenu>().myCarDetails.SetActive(true);
		switch(menumanager.currentmenuindex){
			case MenuIndex.atBossRaceMenu:
				menumanager.currentmenuindex = MenuIndex.atGrg_frm_BossRace;
			break;
			case MenuIndex.atRaceSubMenu:
				menumanager.currentmenuindex = MenuIndex.atGrg_frm_RaceMenu;
			break;
			default:
				menumanager.currentmenuindex = MenuIndex.atGarageMenu;
			break;
		}
	}
	//Complete boss race end
    //street race
    public void SetSeasonsRanking()
    {
        // Copies all five season ranks, then passes the displayed season's rank to checkRankings;
        // a season outside 1..5 passes none.
        s1_Ranking = datamanager.Season_1_Rank;
        s2_Ranking = datamanager.Season_2_Rank;
        s3_Ranking = datamanager.Season_3_Rank;
        s4_Ranking = datamanager.Season_4_Rank;
        s5_Ranking = datamanager.Season_5_Rank;
        switch (onScreenMenu)
        {
            case 1:
                checkRankings(s1_Ranking);
                break;
            case 2:
                checkRankings(s2_Ranking);
                break;
            case 3:
                checkRankings(s3_Ranking);
                break;
            case 4:
                checkRankings(s4_Ranking);
                break;
            case 5:
                checkRankings(s5_Ranking);
                break;
        }
    }
    void checkRankings(int season_rank)
    {
        
    }

	//helping methods
	void DisBannerMenus(){
        // Hides the same three sub-panels as DisableAllMenus.
        StreetRaceMenu.SetActive(false);
		MostWantedMenu.SetActive(false);
		RankingRaceMenu.SetActive(false);
	}
	/// <summary>
	/// Maps the boss's OponentsID 1..5 to avatar slots 0..4; for example, ID 3 enables
	/// Stage_OponentMainAvatar[2]. It only enables, so avatars turned on earlier stay on, and any
	/// other ID enables none.
	/// </summary>
	public void EnableMainOponentAvatar(){
		int AvatarID = level.OponentsID[CurrentOponent];
		switch(AvatarID){
		case 1:
			Stage_OponentMainAvatar[0].SetActive(true);
			break;
		case 2:
			Stage_OponentMainAvatar[1].SetActive(true);
			break;
		case 3:
			Stage_OponentMainAvatar[2].SetActive(true);
			break;
		case 4:
			Stage_OponentMainAvatar[3].SetActive(true);
			break;
		case 5:
			Stage_OponentMainAvatar[4].SetActive(true);
			break;
		}
	}
}

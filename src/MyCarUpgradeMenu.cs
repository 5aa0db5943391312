/*
 * Runs a car upgrade screen with seven part slots, indices 0 to 6, each at a stage from 0 to 3.
 * ReadData copies the selected car's stages and stock stats from its CarSpecs into local fields
 * and labels. EnableUpgradeSprites then shows one slot's sprite, its price or a max-fitted button
 * and its stage markers. ShowUpgradeStat previews that slot's stat changes and computes
 * Upgrade_Score. UpgradeCar applies the change by parsing the preview labels' text, so it relies
 * on ShowUpgradeStat having last run for the slot in OnScreenUpgrade. NextUpgrade and PrevUpgrade
 * step through the slots with wraparound.
 */
using UnityEngine;

public class MyCarUpgradeMenu : MonoBehaviour {

	public MenuManager menumanager;
	public GameData datamanager;
	public CarsManager carmanager;
	public AudioManager audiomanager;
	/// <summary>
	/// Indexed by C_CarID, which ReadData copies from the CarsManager; every stat, cost and stage
	/// lookup in this class goes through the current car's entry.
	/// </summary>
	public CarSpecs[] cars_specs;
	/// <summary>
	/// Indexed by slot 0 to 6 and walked together with UpgradesBannerDesc in DisableSprites, so
	/// UpgradesBannerDesc needs at least as many entries as this array.
	/// </summary>
	[Space(10)]public GameObject[] UpgradesSprites;
	/// <summary>
	/// Tinted SelectedColour for the slot on screen and UnSelectedColor for all the others.
	/// </summary>
	[Space(10)]public UISprite[] UpgradesIcons;
	[Space(10)]public GameObject[] UpgradesBannerDesc;
	/// <summary>
	/// Labels for the car's current stock stats, filled by ReadData.
	/// </summary>
	public GameObject C_Power_Label;
	public GameObject C_Weight_Label;
	public GameObject C_Grip_Label;
	public GameObject C_Gear_Label;
	/// <summary>
	/// Labels for the change the next stage brings; UpgradeCar parses their text back with
	/// int.Parse, so they must hold plain integers.
	/// </summary>
	public GameObject Upg_Power_Label;
	public GameObject Upg_Weight_Label;
	public GameObject Upg_Grip_Label;
	public GameObject Upg_Gear_Label;

	[Header("Effect Sprites")]
	[Space(10)]
	[Space(10)]public GameObject Power_Inc_Effect;
	public GameObject Weight_Inc_Effect;
	public GameObject Grip_Inc_Effect;
	public GameObject Gear_Inc_Effect;
	[Space(10)]public GameObject Power_Dec_Effect;
	public GameObject Weight_Dec_Effect;
	public GameObject Grip_Dec_Effect;
	public GameObject Gear_Dec_Effect;

	public Color Positive;
	public Color Negative;
	public Color SelectedColour;
	public Color UnSelectedColor;

	/// <summary>
	/// Local copies of the current car's id and per-part stages, refreshed by ReadData; a stage of
	/// 3 means the part is fully upgraded.
	/// </summary>
	public int C_CarID;
	public int C_Car_TireStage;
	public int C_Car_NitrousStage;
	public int C_Car_ExhaustStage;
	public int C_Car_EngineStage;
	public int C_Car_GearBoxStage;
	public int C_Car_BodyStage;
	public int C_Car_TurboStage;

	public UILabel Cost;
	public GameObject PurchaseButton;
	public GameObject MaxFittedButton;
	public GameObject[] CurrentStage;
	public GameObject[] NextStage;
	public Color FillBarColour;
	public UILabel C_Car_Score_Label;
	public UILabel Upgraded_Score_Label;
	/// <summary>
	/// Score gain of the next stage, set by ShowUpgradeStat and handed to UpGrade_Car by
	/// UpgradeCar.
	/// </summary>
	int Upgrade_Score;
	int C_Car_Score;
	/// <summary>
	/// Base score gain per part; ShowUpgradeStat adds a bonus on top of it for the first upgrade,
	/// the one from stage 0.
	/// </summary>
	public int TireUpgrade;
	public int NitroUpgrade;
	public int ExhaustUpgrade;
	public int EngineUpgrade;
	public int GearUpgrade;
	public int BodyUpgrade;
	public int TurboUpgrade;
	/// <summary>
	/// Slot that UpgradeCar acts on; it starts at 3 and stays within 0 to 6 through NextUpgrade and
	/// PrevUpgrade.
	/// </summary>
	public int OnScreenUpgrade = 3;


	void OnEnable(){
		// Looked up by tag each time the menu is enabled; UpgradeCar uses it for the purchase
		// sound.
		audiomanager =  GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();
		// Must run first so that C_CarID points at the selected car before cars_specs is indexed
		// below.
		ReadData();
		UnSelectUpgradesIcon();
		C_Car_Score_Label.text = ""+cars_specs[C_CarID].C_Car_Score;
		EnableUpgradeSprites(OnScreenUpgrade);
	}
	/// <summary>
	/// Hides every slot, shows slot ID, then picks between the price and the max-fitted button.
	/// Each case reads the cost at index stage + 1, so every cost array needs four entries, one for
	/// each stage from 0 to 3.
	/// </summary>
	public void EnableUpgradeSprites(int ID){
		DisableSprites();
		UpgradesSprites [ID].SetActive (true);
		UpgradesBannerDesc [ID].SetActive (true);
		C_Car_Score_Label.text = ""+cars_specs[C_CarID].C_Car_Score;
		switch (ID) {
		case 0:
			// Stage 3 is the cap: the purchase button gives way to the max-fitted one and no price
			// is read. Otherwise, at tire stage 1 for example, the label shows
			// TireUpgrade_Cost[2].
			if (C_Car_TireStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].TireUpgrade_Cost [C_Car_TireStage + 1];
			}
			EnableCurrentStageSprite (C_Car_TireStage);
			break;
		case 1:
			if (C_Car_NitrousStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].NitrousUpgrade_Cost [C_Car_NitrousStage + 1];
			}
			EnableCurrentStageSprite (C_Car_NitrousStage);
			break;
		case 2:
			if (C_Car_ExhaustStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].ExhaustUpgrade_Cost [C_Car_ExhaustStage + 1];
			}
			EnableCurrentStageSprite (C_Car_ExhaustStage);
			break;
		case 3:
			if (C_Car_EngineStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].EngineUpgrade_Cost [C_Car_EngineStage + 1];
			}
			EnableCurrentStageSprite (C_Car_EngineStage);
			break;
		case 4:
			if (C_Car_GearBoxStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].GearUpgrade_Cost [C_Car_GearBoxStage + 1];
			}
			EnableCurrentStageSprite (C_Car_GearBoxStage);
			break;
		case 5:
			if (C_Car_BodyStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].BodyUpgrade_Cost [C_Car_BodyStage + 1];
			}
			EnableCurrentStageSprite (C_Car_BodyStage);
			break;
		case 6:
			if (C_Car_TurboStage == 3) {
				PurchaseButton.SetActive (false);
				MaxFittedButton.SetActive (true);
			}else{
				MaxFittedButton.SetActive (false);
				PurchaseButton.SetActive (true);
				Cost.text =""+ cars_specs [C_CarID].TurboUpgrade_Cost [C_Car_TurboStage + 1];
			}
			EnableCurrentStageSprite (C_Car_TurboStage);
			break;
		}
		// Runs after the stage markers so that the stat preview and Upgrade_Score match the slot
		// just shown.
		ShowUpgradeStat (ID);
		UpgradesIcons [ID].color = SelectedColour;
	}

	/// <summary>
	/// Hides every delta label and arrow first. Then, for a part below stage 3, it shows the next
	/// stage's value and computes Upgrade_Score, with a larger gain when leaving stage 0. Integer
	/// division rounds the bonus down.
	/// </summary>
	void ShowUpgradeStat(int ID){
		DisableEffectSprites();
		DisableUpgradesLabels ();
		C_Car_Score_Label.text = ""+cars_specs[C_CarID].C_Car_Score;
		switch (ID) {
		case 0:
			if (C_Car_TireStage == 3) {
				// For a maxed part only the unchanged score is shown and Upgrade_Score keeps its
				// last value; UpgradeCar does nothing at stage 3.
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Grip_Label.SetActive (true);
				Grip_Inc_Effect.SetActive (true);
				Upg_Grip_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].TireUpgrade_Value [C_Car_TireStage + 1];
				if (C_Car_TireStage != 0) {
					Upgrade_Score = TireUpgrade;
				} else {
					// Bonus of a third, rounded down: TireUpgrade 30 gives 30 + 10 = 40, and
					// TireUpgrade 10 gives 10 + 3 = 13.
					Upgrade_Score = TireUpgrade + TireUpgrade / 3;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 1:
			if (C_Car_NitrousStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Power_Label.SetActive (true);
				Upg_Power_Label.GetComponent<UILabel> ().text =""+ cars_specs [C_CarID].NitrousUpgrade_Value [C_Car_NitrousStage + 1];
				Power_Inc_Effect.SetActive (true);
				if (C_Car_NitrousStage != 0) {
					Upgrade_Score = NitroUpgrade;
				} else {
					// Half again for the first stage: NitroUpgrade 10 gives 15, and 7 gives 7 + 3
					// = 10.
					Upgrade_Score = NitroUpgrade + NitroUpgrade / 2;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 2:
			if (C_Car_ExhaustStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Power_Label.SetActive (true);
				Upg_Power_Label.GetComponent<UILabel> ().text =""+ cars_specs [C_CarID].ExhaustUpgrade_Value [C_Car_ExhaustStage + 1];
				Power_Inc_Effect.SetActive (true);
				if (C_Car_ExhaustStage != 0) {
					Upgrade_Score = ExhaustUpgrade;
				} else {
					// Division binds first: ExhaustUpgrade 9 gives 9 + 3 + 1 = 13.
					Upgrade_Score = ExhaustUpgrade + ExhaustUpgrade / 3+1;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 3:
			if (C_Car_EngineStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Power_Label.SetActive (true);
				Upg_Power_Label.GetComponent<UILabel> ().text =""+ cars_specs [C_CarID].EngineUpgrade_Value [C_Car_EngineStage + 1];
				Power_Inc_Effect.SetActive (true);
				Upg_Grip_Label.SetActive (true);
				// Fixed grip loss that UpgradeCar subtracts from StockGrip_Value in the engine
				// case.
				Upg_Grip_Label.GetComponent<UILabel> ().text = "25";
				Grip_Dec_Effect.SetActive (true);
				if (C_Car_EngineStage != 0) {
					Upgrade_Score = EngineUpgrade;
				} else {
					// The first engine stage doubles the gain: EngineUpgrade 15 gives 30.
					Upgrade_Score = EngineUpgrade + EngineUpgrade;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 4:
			if (C_Car_GearBoxStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Gear_Label.SetActive (true);
				Upg_Gear_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].GearUpgrade_Value [C_Car_GearBoxStage + 1];
				Gear_Inc_Effect.SetActive (true);
				if (C_Car_GearBoxStage != 0) {
					// With GearUpgrade 20, stage 0 gives 20 + 10 + 12 = 42.
					Upgrade_Score = GearUpgrade;
				} else {
					Upgrade_Score = GearUpgrade+GearUpgrade/2+12;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 5:
			if (C_Car_BodyStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Weight_Label.SetActive (true);
				Upg_Weight_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].BodyUpgrade_Value [C_Car_BodyStage + 1];
				Weight_Inc_Effect.SetActive (true);
				// At 30 or below the grip label holds 0; above 30 it shows the tire's next-stage value
				// minus 25. UpgradeCar subtracts the grip label text in the body case.
				Upg_Grip_Label.GetComponent<UILabel> ().text = "0";
				if (cars_specs [C_CarID].BodyUpgrade_Value [C_Car_BodyStage + 1] > 30) {
					Upg_Grip_Label.SetActive (true);
					Upg_Grip_Label.GetComponent<UILabel> ().text = "" + (cars_specs [C_CarID].TireUpgrade_Value [C_Car_TireStage + 1]-25);
					Grip_Dec_Effect.SetActive (true);
				}
				if (C_Car_BodyStage != 0) {
					Upgrade_Score = BodyUpgrade;
				} else {
					// For example, BodyUpgrade 30 gives 30 + 10 + 18 = 58.
					Upgrade_Score = BodyUpgrade+BodyUpgrade/3+18;
				}
				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		case 6:
			if (C_Car_TurboStage == 3) {
				Upgraded_Score_Label.text = ""+C_Car_Score;
			}else{
				Upg_Power_Label.SetActive (true);
				Upg_Power_Label.GetComponent<UILabel> ().text =""+ cars_specs [C_CarID].TurboUpgrade_Value [C_Car_TurboStage + 1];
				Power_Inc_Effect.SetActive (true);
				if (C_Car_TurboStage != 0) {
					Upgrade_Score = TurboUpgrade;
				} else {
					// For example, TurboUpgrade 12 gives 12 + 4 = 16.
					Upgrade_Score = TurboUpgrade+TurboUpgrade/3;
				}

				Upgraded_Score_Label.text = "" + (C_Car_Score + Upgrade_Score);
			}
			break;
		}
	}
	/// <summary>
	/// Buys the next stage of the slot in OnScreenUpgrade. It reloads the car's specs and checks
	/// coins against the next stage's cost. It then adds the parsed delta label to the matching
	/// stock stat, raises the stage in both CarSpecs and the local field, and applies
	/// Upgrade_Score. That label text and score come from the last ShowUpgradeStat run.
	/// </summary>
	public void UpgradeCar(){
		cars_specs [C_CarID].RefreshData ();
		cars_specs [C_CarID].ReadData ();
		switch (OnScreenUpgrade) {
		case 0:
			// A part already at stage 3 is skipped with no popup.
			if (C_Car_TireStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].TireUpgrade_Cost [C_Car_TireStage + 1])){
					// A tire upgrade adds the grip label's number to StockGrip_Value.
					cars_specs [C_CarID].StockGrip_Value = cars_specs [C_CarID].StockGrip_Value + int.Parse (Upg_Grip_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Tire_Stage++;
					C_Car_TireStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					// Re-reads the raised stage and the new stats; EnableUpgradeSprites then
					// recomputes the price and Upgrade_Score for the stage after it.
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					// The stage is already raised here, so this index equals the stage + 1 checked
					// above: going from stage 1, both read TireUpgrade_Cost[2].
					datamanager.decCoin (cars_specs [C_CarID].TireUpgrade_Cost [C_Car_TireStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					// Replays the slot sprite's Upgrade clip at 1.25 times speed.
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					// Not enough coins: nothing changes and the menu's out-of-coins popup opens.
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 1:
			if (C_Car_NitrousStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].NitrousUpgrade_Cost [C_Car_NitrousStage + 1])){
					cars_specs [C_CarID].StockPower_Value = cars_specs [C_CarID].StockPower_Value + int.Parse (Upg_Power_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Nitrous_Stage++;
					C_Car_NitrousStage  ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].NitrousUpgrade_Cost [C_Car_NitrousStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 2:
			if (C_Car_ExhaustStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].ExhaustUpgrade_Cost [C_Car_ExhaustStage + 1])){
					cars_specs [C_CarID].StockPower_Value = cars_specs [C_CarID].StockPower_Value + int.Parse (Upg_Power_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Exhaust_Stage++;
					C_Car_ExhaustStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].ExhaustUpgrade_Cost [C_Car_ExhaustStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 3:
			if (C_Car_EngineStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].EngineUpgrade_Cost [C_Car_EngineStage + 1])){
					cars_specs [C_CarID].StockPower_Value = cars_specs [C_CarID].StockPower_Value + int.Parse (Upg_Power_Label.GetComponent<UILabel> ().text);
					// An engine upgrade also removes the fixed grip amount set in ShowUpgradeStat.
					cars_specs [C_CarID].StockGrip_Value = cars_specs [C_CarID].StockGrip_Value - int.Parse (Upg_Grip_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Engine_Stage++;
					C_Car_EngineStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].EngineUpgrade_Cost [C_Car_EngineStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 4:
			if (C_Car_GearBoxStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].GearUpgrade_Cost [C_Car_GearBoxStage + 1])){
					cars_specs [C_CarID].StockGear_Value = cars_specs [C_CarID].StockGear_Value + int.Parse (Upg_Gear_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Gearbox_Stage++;
					C_Car_GearBoxStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].GearUpgrade_Cost [C_Car_GearBoxStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 5:
			if (C_Car_BodyStage < 3) {
				if (datamanager.CheckCoinsStatus(cars_specs [C_CarID].BodyUpgrade_Cost [C_Car_BodyStage + 1])) {
					// A body upgrade raises the weight stat by the weight label's number.
					cars_specs [C_CarID].StockeWeight_Value = cars_specs [C_CarID].StockeWeight_Value + int.Parse (Upg_Weight_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].StockGrip_Value = cars_specs [C_CarID].StockGrip_Value - int.Parse (Upg_Grip_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Body_Stage++;
					C_Car_BodyStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].BodyUpgrade_Cost [C_Car_BodyStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.25f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		case 6:
			if (C_Car_TurboStage < 3) {
				if(datamanager.CheckCoinsStatus(cars_specs [C_CarID].TurboUpgrade_Cost [C_Car_TurboStage + 1])){
					cars_specs [C_CarID].StockPower_Value = cars_specs [C_CarID].StockPower_Value + int.Parse (Upg_Power_Label.GetComponent<UILabel> ().text);
					cars_specs [C_CarID].Turbo_Stage++;
					C_Car_TurboStage ++;
					cars_specs [C_CarID].UpGrade_Car (Upgrade_Score);
					ReadData ();
					UnSelectUpgradesIcon ();
					C_Car_Score_Label.text = "" + cars_specs [C_CarID].C_Car_Score;
					EnableUpgradeSprites (OnScreenUpgrade);
					datamanager.decCoin (cars_specs [C_CarID].TurboUpgrade_Cost [C_Car_TurboStage]);
					audiomanager.PlayFXDelay (0,0.15f);
					// Turbo plays the clip faster, at 1.5 times speed.
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> () ["Upgrade"].speed = 1.5f;
					UpgradesSprites [OnScreenUpgrade].GetComponent<Animation> ().Play ("Upgrade");
				}else{
					menumanager.OutOfCOinsPopUp.SetActive (true);
				}
			}
			break;
		}
	}
	/// <summary>
	/// Hides every current and next marker, then lights the current stage and, below stage 3, the
	/// stage after it. Stage 3 shows no next marker, and a value outside 0 to 3 leaves all of them
	/// hidden. NextStage is walked by CurrentStage's length, so it needs at least as many entries,
	/// and both need four.
	/// </summary>
	void EnableCurrentStageSprite(int ID){
		for (int i = 0; i < CurrentStage.Length; i++) {
			CurrentStage [i].SetActive (false);
			NextStage [i].SetActive (false);
		}
		switch (ID) {
		case 0:
			CurrentStage [0].SetActive (true);
			NextStage [1].SetActive (true);
			break;
		case 1:
			CurrentStage [1].SetActive (true);
			NextStage [2].SetActive (true);
			break;
		case 2:
			CurrentStage [2].SetActive (true);
			NextStage [3].SetActive (true);
			break;
		case 3:
			CurrentStage [3].SetActive (true);
			break;
		}
	}
	void DisableUpgradesLabels(){
		Upg_Power_Label.SetActive (false);
		Upg_Weight_Label.SetActive (false);
		Upg_Grip_Label.SetActive (false);
		Upg_Gear_Label.SetActive(false);
	}
	void DisableEffectSprites(){
		Power_Inc_Effect.SetActive (false);
		Weight_Inc_Effect.SetActive (false);
		Grip_Inc_Effect.SetActive (false);
		Gear_Inc_Effect.SetActive (false);
		Power_Dec_Effect.SetActive (false);
		Weight_Dec_Effect.SetActive (false);
		Grip_Dec_Effect.SetActive (false);
		Gear_Dec_Effect.SetActive (false);
	}
	void DisableSprites(){
		for (int i = 0; i < UpgradesSprites.Length; i++) {
			UpgradesSprites [i].SetActive (false);
			UpgradesBannerDesc [i].SetActive (false);
		}
	}
	void UnSelectUpgradesIcon(){
		for (int i = 0; i <  UpgradesIcons.Length; i++) {
			UpgradesIcons [i].color = UnSelectedColor;
		}
	}
	/// <summary>
	/// Copies the car chosen in CarsManager, with its score, its seven part stages and its stock
	/// stats, into the local fields and the C_ labels. It is run again after each change to
	/// CarSpecs so that the local stage fields stay in step.
	/// </summary>
	public void ReadData(){
		C_CarID = carmanager.C_CarID;
		C_Car_Score = cars_specs [C_CarID].C_Car_Score;
		C_Car_TireStage = cars_specs[C_CarID].Tire_Stage;
		C_Car_NitrousStage = cars_specs [C_CarID].Nitrous_Stage;
		C_Car_ExhaustStage = cars_specs [C_CarID].Exhaust_Stage;
		C_Car_EngineStage = cars_specs [C_CarID].Engine_Stage;
		C_Car_GearBoxStage = cars_specs [C_CarID].Gearbox_Stage;
		C_Car_BodyStage = cars_specs [C_CarID].Body_Stage;
		C_Car_TurboStage = cars_specs [C_CarID].Turbo_Stage;
		C_Power_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].StockPower_Value;
		C_Weight_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].StockeWeight_Value;
		C_Grip_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].StockGrip_Value;
		C_Gear_Label.GetComponent<UILabel> ().text = "" + cars_specs [C_CarID].StockGear_Value;
	}
	/// <summary>
	/// Moves to the next slot, wrapping from 6 to 0, and redraws it, then reloads the car's specs
	/// and the local copies. The redraw uses the stage fields as they stood before that reload.
	/// </summary>
	public void NextUpgrade(){
		if (OnScreenUpgrade < 6) {
			OnScreenUpgrade++;
			UnSelectUpgradesIcon ();
			EnableUpgradeSprites (OnScreenUpgrade);
		} else {
			OnScreenUpgrade = 0;
			UnSelectUpgradesIcon ();
			EnableUpgradeSprites (OnScreenUpgrade);
		}
		cars_specs [C_CarID].RefreshData ();
		cars_specs [C_CarID].ReadData ();
		ReadData ();
	}
	/// <summary>
	/// Mirror of NextUpgrade, wrapping from 0 to 6.
	/// </summary>
	public void PrevUpgrade(){
		if (OnScreenUpgrade > 0) {
			OnScreenUpgrade--;
			UnSelectUpgradesIcon ();
			EnableUpgradeSprites (OnScreenUpgrade);
		} else {
			OnScreenUpgrade = 6;
			UnSelectUpgradesIcon ();
			EnableUpgradeSprites (OnScreenUpgrade);
		}
		cars_specs [C_CarID].RefreshData ();
		cars_specs [C_CarID].ReadData ();
		ReadData ();
	}

	/// <summary>
	/// Shows slot ID without changing OnScreenUpgrade, so UpgradeCar, NextUpgrade and PrevUpgrade
	/// keep using the earlier slot index.
	/// </summary>
	public void MoveToUpgrade(int ID){
		UnSelectUpgradesIcon ();
		EnableUpgradeSprites (ID);
	}
}

/*
 * Keeps one car's stats, upgrade stages, price, ownership, paint colour and vinyl decal, and
 * persists each of them in PlayerPrefs under keys built from CarName. On every enable, ReadData
 * loads each stored value; where a key is missing, it writes a default instead, usually the
 * inspector value. The upgrade and vinyl methods change fields in memory. RefreshData and
 * UpGrade_Car write the stats and stages back to storage, and UpGrade_Car then asks CarsManager to
 * reload. The chosen vinyl texture is pushed into mymaterial's decal properties.
 */
using UnityEngine;

public class CarSpecs:MonoBehaviour{

	public CarsManager carmanager;
	public string CarName;
	public string myName;

	public enum CarClass{
		D,E,F
	};

	/// <summary>
	/// Turned into the one-letter engineclass string in OnEnable, after ReadData has run.
	/// </summary>
	public CarClass carclass;
	public string engineclass;

	public int CarLevel;
	public Material mymaterial;

	[Space(10)]

	public bool isPro = false;
	/// <summary>
	/// Like isPro, Price and the stock stats, this inspector value only seeds storage the first
	/// time ReadData finds no key. After that the stored value replaces it on every load, so
	/// changing it in the inspector has no effect while the key exists.
	/// </summary>
	public bool isPurchased = false;

	[Space(10)]
	public int Price;


	/// <summary>
	/// Loaded from and saved under the key Car_ followed by CarName and Score, with no separator.
	/// UpGrade_Car adds to it.
	/// </summary>
	public int C_Car_Score;
	public int StockPower_Value;
	public int StockeWeight_Value;
	public int StockGrip_Value;
	public int StockGear_Value;

	//Color Variable
	public Color StockColor;
	public int StockColorID;
	public Color CarColor;
	public int CarColorID;

	public Color VinylColor;
	public Color[] VinylsColor;

	public int VinylColorID;
	/// <summary>
	/// One stored colour ID per vinyl slot, indexed the same way as myTextures and
	/// isVinylPurchased.
	/// </summary>
	public int[] VinylsColorID;

	/// <summary>
	/// Index into myTextures of the applied vinyl. 0 means the material shows no decal.
	/// </summary>
	public int CurrentVinylIndex;

	public Texture CurrentTexture;
	/// <summary>
	/// Preview texture set by ShowTempTexture. It is never written to storage.
	/// </summary>
	public Texture TempTexture;
	public bool[] isProVinyl;
	public Texture[] myTextures;
	public bool[] isVinylPurchased;
	public int[] VinylCost;
	public int[] RewardMoney;
	public string LastRunTime;

	// Use this for initialization
	private void OnEnable () {
		// Reloads every persisted value each time the object is enabled, so fields edited in
		// memory but not saved are replaced.
		ReadData ();

		switch (carclass) {
		case CarClass.D:
			engineclass = "D";
			break;
		
		case CarClass.E:
			engineclass = "E";
			break;
		
		case CarClass.F:
			engineclass = "F";
			break;
		}
	}

	public void PurchaseCar()
	{
		// Marks the car as bought in storage and in memory. No price is checked or deducted here.
		PlayerPrefs.SetInt ("Car_" + CarName + "_isPurchased", 1);
		isPurchased = true;
	}
	/// <summary>
	/// The upgrade overloads only change in-memory stats. The two-argument forms add to two stats
	/// at once, and negative values lower them. Nothing is saved until RefreshData or UpGrade_Car
	/// runs, so re-enabling the object before that reloads the stored stats.
	/// </summary>
	public void UpgradePower(int value)
	{
		StockPower_Value = StockPower_Value + value;
	}
	public void UpgradePower(int Powervalue,int WeightValue)
	{
		StockPower_Value = StockPower_Value + Powervalue;
		StockeWeight_Value = StockeWeight_Value + WeightValue;
	}
	public void UpgradeWeight(int value)
	{
		StockeWeight_Value = StockeWeight_Value + value;
	}
	public void UpgradeWeight(int WeightValue,int GripValue)
	{
		StockeWeight_Value = StockeWeight_Value + WeightValue;
		StockGrip_Value = StockGrip_Value + GripValue;
	}
	public void UpgradeGrip(int value)
	{
		StockGrip_Value = StockGrip_Value + value;
	}

	public void UpgradeGear(int value)
	{
		StockGear_Value = StockGear_Value + value;
	}
	public void UpgradeGear(int Gearvalue,int PowerValue)
	{
		StockGear_Value = StockGear_Value + Gearvalue;
		StockPower_Value = StockPower_Value + PowerValue;
	}

	/// <summary>
	/// Stage level per part. ReadData loads them and RefreshData saves them.
	/// </summary>
	[Header("Stage Value")]
	[Space(10)]
	public int Tire_Stage;
	public int Nitrous_Stage;
	public int Exhaust_Stage;
	public int Engine_Stage;
	public int Gearbox_Stage;
	public int Body_Stage;
	public int Turbo_Stage;

	[Header("Upgrades 1-5 Stage")]
	[Space(10)]

	[Space(10)]
	public int[] TireUpgrade_Cost;
	public int[] TireUpgrade_Value;

	public int[] NitrousUpgrade_Cost;
	public int[] NitrousUpgrade_Value;

	public int[] ExhaustUpgrade_Cost;
	public int[] ExhaustUpgrade_Value;

	public int[] EngineUpgrade_Cost;
	public int[] EngineUpgrade_Value;

	public int[] GearUpgrade_Cost;
	public int[] GearUpgrade_Value;

	public int[] BodyUpgrade_Cost;
	public int[] BodyUpgrade_Value;

	public int[] TurboUpgrade_Cost;
	public int[] TurboUpgrade_Value;

	public void ReadData()
	{

		// A stored 1 means owned, and any other stored number means not owned. A missing key is
		// seeded from the inspector's isPurchased.
		if (PlayerPrefs.HasKey("Car_"+CarName+"_isPurchased"))
		{
			if(PlayerPrefs.GetInt ("Car_"+CarName+"_isPurchased")==1){
				isPurchased = true;
			}
			else{
				isPurchased = false;
			}
		}
		else{
			if(isPurchased)
			{
				PlayerPrefs.SetInt("Car_"+CarName+"_isPurchased",1);
			}
			else{
				PlayerPrefs.SetInt("Car_"+CarName+"_isPurchased",0);
			}
		}

		PlayerPrefs.SetInt ("isCar_" + CarName + "_" + 0 + "_VinylPurchased", 1);
		// Starts at 1, so slot 0 of isVinylPurchased keeps its inspector value. isVinylPurchased
		// must not be longer than myTextures, because slots without a key fall back to
		// myTextures[0] but the other paths index by slot.
		for (int X=1; X < isVinylPurchased.Length; X++) {

			if(PlayerPrefs.HasKey("isCar"+CarName+"_"+X+"_VinylPurchased"))
			{
				if(PlayerPrefs.GetInt ("isCar"+CarName+"_"+X+"_VinylPurchased")==0){
					isVinylPurchased[X]=false;
				}
				else{
					isVinylPurchased[X]=true;
				}
			}
			else{
				// First load for this slot stores 0, resets the texture to the base one and marks
				// the slot unowned.
				PlayerPrefs.SetInt ("isCar"+CarName+"_"+X+"_VinylPurchased",0);
				CurrentTexture = myTextures[0];
				isVinylPurchased[X]=false;
			}

		}
			
			// When a slot has no stored colour, only the default is written (11 for slot 2, 9 for
			// the others). VinylsColorID[X] keeps its inspector value until the next ReadData
			// picks the stored number up.
			for (int X=0; X < VinylsColorID.Length; X++) {

			if(PlayerPrefs.HasKey("Car"+CarName+"_Vinyl_"+X+"_ColourID"))
			{

				VinylsColorID[X]=PlayerPrefs.GetInt ("Car"+CarName+"_Vinyl_"+X+"_ColourID");
					
			}
			else{
					if(X!=2)
					{
						PlayerPrefs.SetInt ("Car"+CarName+"_Vinyl_"+X+"_ColourID",9);	
					}
					else{
						PlayerPrefs.SetInt ("Car"+CarName+"_Vinyl_"+X+"_ColourID",11);	
					}
				}

			}

		// The paint colour defaults to StockColorID on first load. It is read back from storage so
		// the field and the key agree.
		if (PlayerPrefs.HasKey ("Car_" + CarName + "_ColourId")) {

			CarColorID=PlayerPrefs.GetInt("Car_" + CarName + "_ColourId");
				
		} else {
			PlayerPrefs.SetInt("Car_" + CarName + "_ColourId",StockColorID);
			CarColorID=PlayerPrefs.GetInt("Car_" + CarName + "_ColourId");
		}

		if (PlayerPrefs.HasKey ("Car_" + CarName + "_CurrentVinylID")) {
			CurrentVinylIndex=PlayerPrefs.GetInt("Car_" + CarName + "_CurrentVinylID");
				
		} else {
			PlayerPrefs.SetInt("Car_" + CarName + "_CurrentVinylID",0);
			CurrentVinylIndex=PlayerPrefs.GetInt("Car_" + CarName + "_CurrentVinylID");
		}

		// CurrentVinylIndex must lie inside myTextures, or this indexing throws.
		CurrentTexture = myTextures [CurrentVinylIndex];

		// Uses the same per-slot key as the loop above, defaulting to 9 when absent.
		if (PlayerPrefs.HasKey ("Car" + CarName + "_Vinyl_" + CurrentVinylIndex + "_ColourID")) {
			
			VinylColorID = PlayerPrefs.GetInt ("Car" + CarName + "_Vinyl_" + CurrentVinylIndex + "_ColourID");

		} else {
			PlayerPrefs.SetInt ("Car" + CarName + "_Vinyl_" + CurrentVinylIndex + "_ColourID", 9);
			VinylColorID=PlayerPrefs.GetInt ("Car" + CarName + "_Vinyl_" + CurrentVinylIndex + "_ColourID");
		}

		// Slot 0 clears both decal textures and sets _decalPower to 0. Any other slot puts its
		// texture in both decal mask and decal texture with power 1. For example, index 3 shows
		// myTextures[3].
		if (CurrentVinylIndex == 0) {
			CurrentTexture = myTextures [0];

			mymaterial.SetTexture ("_DecalMask",null);
			mymaterial.SetTexture ("_DecalTex", null);

			mymaterial.SetFloat ("_decalPower", 0);
		} else {
			CurrentTexture = myTextures [CurrentVinylIndex];

			mymaterial.SetTexture ("_DecalMask", CurrentTexture);
			mymaterial.SetTexture ("_DecalTex", CurrentTexture);

			mymaterial.SetFloat ("_decalPower", 1);
		}

		// Same pattern as the purchase flag: a stored 1 means pro, otherwise not, and a missing
		// key is seeded from the inspector value.
		if (PlayerPrefs.HasKey("Car_"+CarName+"_isPro"))
		{
			if(PlayerPrefs.GetInt ("Car_"+CarName+"_isPro")==1){
				isPro = true;
			}
			else{
				isPro = false;
			}
		}
		else{
			if(isPro)
			{
				PlayerPrefs.SetInt("Car_"+CarName+"_isPro",1);
			}
			else{
				PlayerPrefs.SetInt("Car_"+CarName+"_isPro",0);
			}
		}

		// Once stored, the price comes from storage, not from the inspector.
		if (PlayerPrefs.HasKey("Car_"+CarName+"_Price"))
		{
			Price = PlayerPrefs.GetInt("Car_"+CarName+"_Price");
				}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Price",Price);
		}

		// The four stock stats store the current field value when their key is absent. The stage
		// levels below store 0 instead and leave the field as set in the inspector.
		if (PlayerPrefs.HasKey("Car_"+CarName+"_StockPower"))
		{
			StockPower_Value = PlayerPrefs.GetInt("Car_"+CarName+"_StockPower");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_StockPower",StockPower_Value);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_StockWeight"))
		{
			StockeWeight_Value = PlayerPrefs.GetInt("Car_"+CarName+"_StockWeight");
				}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_StockWeight",StockeWeight_Value);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_StockGrip"))
		{
			StockGrip_Value = PlayerPrefs.GetInt("Car_"+CarName+"_StockGrip");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_StockGrip",StockGrip_Value);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_StockGear"))
		{
			StockGear_Value = PlayerPrefs.GetInt("Car_"+CarName+"_StockGear");
				}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_StockGear",StockGear_Value);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Tire_StageLevel"))
		{
			Tire_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Tire_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Tire_StageLevel",0);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Nitrous_StageLevel"))
		{
			Nitrous_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Nitrous_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Nitrous_StageLevel",0);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Exhaust_StageLevel"))
		{
			Exhaust_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Exhaust_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Exhaust_StageLevel",0);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Engine_StageLevel"))
		{
			Engine_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Engine_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Engine_StageLevel",0);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Gearbox_StageLevel"))
		{
			Gearbox_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Gearbox_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Gearbox_StageLevel",0);
		}

		if (PlayerPrefs.HasKey("Car_"+CarName+"_Body_StageLevel"))
		{
			Body_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_Body_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_Body_StageLevel",0);
		}

		// This key has a space after Car_ followed by CarName and an underscore, and RefreshData
		// writes exactly the same spelling. Both places must change together or the Turbo stage
		// stops round-tripping.
		if (PlayerPrefs.HasKey("Car_"+CarName+"_ Turbo_StageLevel"))
		{
			Turbo_Stage = PlayerPrefs.GetInt("Car_"+CarName+"_ Turbo_StageLevel");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"_ Turbo_StageLevel",0);
		}

		if(PlayerPrefs.HasKey("Car_"+CarName+"Score")){
			C_Car_Score=PlayerPrefs.GetInt("Car_"+CarName+"Score");
		}
		else{
			PlayerPrefs.SetInt("Car_"+CarName+"Score",C_Car_Score);

		}

		// This key uses a plus sign after Car rather than an underscore. On first load the time
		// defaults to 00:00:00.
		if(PlayerPrefs.HasKey("Car+"+CarName+"_LastRunTime")){
			LastRunTime=PlayerPrefs.GetString("Car+"+CarName+"_LastRunTime");
		}
		else{
			PlayerPrefs.SetString("Car+"+CarName+"_LastRunTime","00:00:00");
			LastRunTime=PlayerPrefs.GetString("Car+"+CarName+"_LastRunTime");

		}

	}

	//Change Car Color
	public void CarColourUpdate(int ColourId)
	{
		// Writes the colour and then reads it back, so CarColorID always equals what storage
		// holds.
		PlayerPrefs.SetInt ("Car_" + CarName + "_ColourId", ColourId);
		CarColorID = PlayerPrefs.GetInt ("Car_" + CarName + "_ColourId");
	}

	//Change Vinyl Color
	public void VInylColorChange(int ColorID,int currentVinylindex)
	{
		// Stores the colour for the given slot and sets VinylColorID. Unlike ApplyVinylColour, it
		// leaves the VinylsColorID array unchanged.
		PlayerPrefs.SetInt ("Car" + CarName + "_Vinyl_" + currentVinylindex + "_ColourID", ColorID);
		VinylColorID = PlayerPrefs.GetInt ("Car" + CarName + "_Vinyl_" + currentVinylindex + "_ColourID");

	}

	/// <summary>
	/// Preview only: it swaps the decal textures on the shared material but changes no stored key
	/// and not _decalPower. The next ReadData restores the saved vinyl.
	/// </summary>
	public void ShowTempTexture(Texture SelectedTexture)
	{
		TempTexture = SelectedTexture;
		mymaterial.SetTexture ("_DecalMask",SelectedTexture);
		mymaterial.SetTexture ("_DecalTex", SelectedTexture);
	}

	/// <summary>
	/// Records ownership and colour for the vinyl but does not make it the current one.
	/// CurrentVinylIndex and its key change only through ApplyVinyl.
	/// </summary>
	public void PurchaseVinyl(int VinylID,int VinylColourId)
	{
		isVinylPurchased [VinylID] = true;
		PlayerPrefs.SetInt ("isCar" + CarName + "_" + VinylID + "_VinylPurchased", 1);
		CurrentTexture = myTextures[VinylID];
		ApplyVinylColour(VinylID,VinylColourId);
	}

	/// <summary>
	/// Keeps storage, VinylColorID and the per-slot array in step. ID must be a valid index into
	/// VinylsColorID.
	/// </summary>
	public void ApplyVinylColour(int VinylId,int ColourId)
	{
		PlayerPrefs.SetInt ("Car" + CarName + "_Vinyl_" + VinylId + "_ColourID", ColourId);
		VinylColorID = PlayerPrefs.GetInt ("Car" + CarName + "_Vinyl_" + VinylId + "_ColourID");
		VinylsColorID [VinylId] = ColourId;
	}

		
	/// <summary>
	/// Saves the choice and updates the fields but not the material. The decal is redrawn when
	/// ReadData next runs.
	/// </summary>
	public void ApplyVinyl(int ID, int ColourId)
	{
		
		PlayerPrefs.SetInt ("Car_" + CarName + "_CurrentVinylID", ID);
		CurrentTexture = myTextures[ID];
		ApplyVinylColour (ID, ColourId);
		CurrentVinylIndex = ID;
	}

	/// <summary>
	/// Saves stats, stage levels and the current vinyl index, then re-reads that vinyl's stored
	/// colour. Price, ownership and score are not written here.
	/// </summary>
	public void RefreshData() {

		PlayerPrefs.SetInt ("Car_" + CarName + "_StockPower", StockPower_Value);
		PlayerPrefs.SetInt ("Car_" + CarName + "_StockWeight", StockeWeight_Value);
		PlayerPrefs.SetInt ("Car_" + CarName + "_StockGrip", StockGrip_Value);
		PlayerPrefs.SetInt ("Car_" + CarName + "_StockGear", StockGear_Value);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Tire_StageLevel", Tire_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Nitrous_StageLevel", Nitrous_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Exhaust_StageLevel", Exhaust_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Gearbox_StageLevel", Gearbox_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Body_StageLevel", Body_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_Engine_StageLevel", Engine_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_ Turbo_StageLevel", Turbo_Stage);
		PlayerPrefs.SetInt ("Car_" + CarName + "_CurrentVinylID", CurrentVinylIndex);
		VinylColorID=PlayerPrefs.GetInt("Car"+CarName+"_Vinyl_"+CurrentVinylIndex+"_ColourID");

	}
		

	/// <summary>
	/// Adds Value to the score and saves it. For example, 120 plus 15 gives 135. It then persists
	/// the stats and has CarsManager reload, so its copied score and purchased count update.
	/// </summary>
	public void UpGrade_Car(int Value)
	{
		C_Car_Score+=Value;
		PlayerPrefs.SetInt ("Car_"+CarName+"Score",C_Car_Score);
		RefreshData ();
		carmanager.ReadData ();
	}

			}

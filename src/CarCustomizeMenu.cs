/*
 * Drives the vinyl and colour customisation screen for one car. On enable it hides every car
 * except the one CarsManager marks as current, restores that car's saved body colour and applied
 * vinyl, and then ShowDetails and ShowVinyl refresh the price panel and the preview. The Next and
 * Prev handlers cycle indices with wrap-around and write colours straight to the car's material,
 * so the preview changes at once. PurchaseVinyl and ApplyVinyl hand the on-screen vinyl and colour
 * indices to the car's specs object. OnCustomizeBack puts back the applied vinyl before leaving,
 * and both exit handlers call it before switching menus.
 */
using UnityEngine;

public class CarCustomizeMenu : MonoBehaviour 
{
	#region VARIABLES
		public int myID;
		public CarsManager carsmanager;
		public AudioManager audiomanager;
		public GameObject[] vinylIcons;
		public GameObject Description;
		public GameObject SilverCoins;
		public GameObject GoldCoins;
		public GameObject PurchaseButton;
		public GameObject OwnButton;
		public GameObject ApplyButton;
		/// <summary>
		/// Indexes both carsmanager.Cars and carsmanager.cars_specs; it is set from C_CarID in
		/// OnEnable and read by every handler.
		/// </summary>
		public int OnScreenCarID;
		public int SelectedVinylID;
		public int CurrentVinylID;
		/// <summary>
		/// The vinyl being previewed. It indexes vinylIcons and the car's per-vinyl arrays
		/// (isVinylPurchased, VinylCost, RewardMoney, myTextures, VinylsColorID). Index 0 is
		/// handled as no vinyl, with decal power set to 0.
		/// </summary>
		public int OnscreenVinylID;
		public UILabel VinylCost;
		public UILabel RewardMoney ;
		public GameData datamanager;
		public MenuManager menumanager;
		/// <summary>
		/// Index into CarsColor.
		/// </summary>
		public int OnScreenCarColorID;
		public GameObject VinylDisclaimer;


		[Space (10)]
		[Header("Car Color")]
		public GameObject CarColourChanger;
		public Color[] CarsColor;

		[Header("Vinyl Color")]
		[Space (10)]
		public int OnScreenVinylColorID;
		public GameObject VinylColourChanger;
		public Color[] VinylColor;
		public Color OnScreenVinylColor;
		public Color OnScreenCarColor;
		public bool isfromGarage;
	#endregion
	
	void OnEnable()
	{
		// Looked up by tag each time the menu is enabled; PurchaseVinyl uses it for the purchase
		// sound.
		audiomanager = GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();
		PurchaseButton.SetActive(false);
		ApplyButton.SetActive(false);
		OwnButton.SetActive(false);
		Description.SetActive(false);
		VinylDisclaimer.SetActive(false);
		GoldCoins.SetActive(false);
		SilverCoins.SetActive(false);
		// Only the car being customised stays visible.
		for (int i = 0; i < carsmanager.Cars.Length; i++) 
		{
			carsmanager.Cars[i].SetActive(false);
		}

		OnScreenCarID = carsmanager.C_CarID;
		// The preview starts on the vinyl the car already wears, so ShowDetails shows Own for it.
		OnscreenVinylID = carsmanager.cars_specs[OnScreenCarID].CurrentVinylIndex;

		OnScreenVinylColorID = carsmanager.cars_specs[OnScreenCarID].VinylsColorID[OnscreenVinylID];
		OnScreenVinylColor = VinylColor[OnScreenVinylColorID];

		OnScreenCarColorID = carsmanager.cars_specs[OnScreenCarID].CarColorID;
		carsmanager.Cars[OnScreenCarID].SetActive(true);
		// The body colour is restored from the saved CarColorID, replacing any leftover preview
		// colour on the material.
		carsmanager.cars_specs[OnScreenCarID].mymaterial.color = CarsColor[OnScreenCarColorID];
		// Both calls must come after OnscreenVinylID is set, because they read the purchase, cost
		// and texture data at that index.
		ShowDetails();
		ShowVinyl();
	}
	/// <summary>
	/// Leaves exactly one of Purchase, Apply or Own visible. A vinyl that is not bought shows
	/// Purchase with its cost, using the gold icon for pro vinyls and the silver icon otherwise. A
	/// bought vinyl that differs from CurrentVinylIndex shows Apply, and the applied one shows Own.
	/// For example, if vinyl 3 is bought while vinyl 1 is applied, the panel shows Apply.
	/// </summary>
	public void ShowDetails()
	{
		for (int i = 0; i < vinylIcons.Length; i++) 
		{
			vinylIcons[i].SetActive(false);
		}
		Description.SetActive(true);
		if(carsmanager.cars_specs[OnScreenCarID].isVinylPurchased[OnscreenVinylID] == true)
		{
			GoldCoins.SetActive(false);
			SilverCoins.SetActive(false);
			if(carsmanager.cars_specs[OnScreenCarID].CurrentVinylIndex != OnscreenVinylID)
			{
				PurchaseButton.SetActive(false);
				OwnButton.SetActive(false);
				ApplyButton.SetActive(false);
				ApplyButton.SetActive(true);
			}
			else
			{
				PurchaseButton.SetActive(false);
				OwnButton.SetActive(false);
				ApplyButton.SetActive(false);
				OwnButton.SetActive(true);
			}
		}
		else
		{
			PurchaseButton.SetActive(false);
			OwnButton.SetActive(false);
			ApplyButton.SetActive(false);
			PurchaseButton.SetActive(true);
			VinylCost.text = ""+carsmanager.cars_specs[OnScreenCarID].VinylCost[OnscreenVinylID];
			if(carsmanager.cars_specs[OnScreenCarID].isProVinyl[OnscreenVinylID] == true)
			{
				GoldCoins.SetActive (true);
				SilverCoins.SetActive (false);
			} 
			else
			{
				GoldCoins.SetActive(false);
				SilverCoins.SetActive (true);
			}

		}
		// The reward label is filled in every case, owned or not.
		RewardMoney.text = ""+carsmanager.cars_specs[OnScreenCarID].RewardMoney[OnscreenVinylID];
		// Only the previewed vinyl's icon ends up visible, because the loop above hid all of them.
		vinylIcons[OnscreenVinylID].SetActive(true);
	}

	/// <summary>
	/// Advances the body colour, wrapping from the last entry to 0. It steps once more if the
	/// candidate equals the colour the material already shows, so that a repeated neighbouring
	/// entry still gives a visible change. The result goes to both the material and StockColor
	/// right away. For example, with 4 colours at index 3, the next index is 0, or 1 if the car
	/// already shows CarsColor[0].
	/// </summary>
	public void Next_CarColor()
	{		               
		if(OnScreenCarColorID == CarsColor.Length-1)
		{
			OnScreenCarColorID = 0;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.color == CarsColor[OnScreenCarColorID])
			{
				OnScreenCarColorID++;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.color = CarsColor[OnScreenCarColorID];
			carsmanager.cars_specs[OnScreenCarID].StockColor = CarsColor[OnScreenCarColorID];
		}
		else
		{
			OnScreenCarColorID++;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.color == CarsColor[OnScreenCarColorID])
			{
				OnScreenCarColorID++;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.color = CarsColor[OnScreenCarColorID];
			carsmanager.cars_specs[OnScreenCarID].StockColor = CarsColor[OnScreenCarColorID];
		}
	}
	/// <summary>
	/// Mirror of Next_CarColor: it wraps from 0 to the last entry and skips one step back if that
	/// colour is already shown.
	/// </summary>
	public void Prev_CarColor()
	{
		if(OnScreenCarColorID == 0)
		{
			OnScreenCarColorID = CarsColor.Length-1;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.color == CarsColor[OnScreenCarColorID])
			{
				OnScreenCarColorID--;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.color = CarsColor[OnScreenCarColorID];
			carsmanager.cars_specs[OnScreenCarID].StockColor = CarsColor[OnScreenCarColorID];
		}
		else
		{
			OnScreenCarColorID--;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.color == CarsColor[OnScreenCarColorID])
			{
				OnScreenCarColorID--;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.color = CarsColor[OnScreenCarColorID];
			carsmanager.cars_specs[OnScreenCarID].StockColor = CarsColor[OnScreenCarColorID];
		}
	}

	/// <summary>
	/// Uses the same stepping as Next_CarColor, but over VinylColor and compared against the
	/// shader's _DecalColor.
	/// </summary>
	public void Next_VinylColor()
	{		               
		if(OnScreenVinylColorID == VinylColor.Length-1)
		{
			OnScreenVinylColorID = 0;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.GetColor("_DecalColor") == VinylColor[OnScreenVinylColorID])
			{
				OnScreenVinylColorID++;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[OnScreenVinylColorID]);
		}
		else
		{
			OnScreenVinylColorID++;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.GetColor("_DecalColor") == VinylColor[OnScreenVinylColorID])
			{
				OnScreenVinylColorID++;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[OnScreenVinylColorID]);
		}

		// The colour is stored through ApplyVinylColour only for an owned vinyl; for others the
		// change is a preview only.
		if(carsmanager.cars_specs[OnScreenCarID].isVinylPurchased[OnscreenVinylID])
		{
			carsmanager.cars_specs[OnScreenCarID].ApplyVinylColour(OnscreenVinylID,OnScreenVinylColorID);
		}
	}
	/// <summary>
	/// Mirror of Next_VinylColor, stepping backwards with wrap to the last entry.
	/// </summary>
	public void Prev_VinylColor()
	{
		if(OnScreenVinylColorID == 0)
		{
			OnScreenVinylColorID = VinylColor.Length-1;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.GetColor("_DecalColor") == VinylColor[OnScreenVinylColorID])
			{
				OnScreenVinylColorID--;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[OnScreenVinylColorID]);
		}
		else
		{
			OnScreenVinylColorID--;
			if(carsmanager.cars_specs[OnScreenCarID].mymaterial.GetColor("_DecalColor") == VinylColor[OnScreenVinylColorID])
			{
				OnScreenVinylColorID--;
			}
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[OnScreenVinylColorID]);
		}
		if(carsmanager.cars_specs[OnScreenCarID].isVinylPurchased[OnscreenVinylID])
		{
			carsmanager.cars_specs[OnScreenCarID].ApplyVinylColour(OnscreenVinylID,OnScreenVinylColorID);
		}
	}
	

	/// <summary>
	/// Steps the previewed vinyl, wrapping around vinylIcons.Length, then refreshes the panel and
	/// the preview.
	/// </summary>
	public void NextVinyl()
	{	
		if(OnscreenVinylID == vinylIcons.Length-1)
		{
			OnscreenVinylID = 0;
			ShowDetails();
			ShowVinyl ();
		}
		else
		{
			OnscreenVinylID++;
			ShowDetails();
			ShowVinyl ();
		}
		// Runs after ShowVinyl, so the preview colour comes from VinylsColorID, while this value
		// drives later colour steps and purchases. PlayerPrefs.GetInt returns 0 for a key never
		// written.
		OnScreenVinylColorID = PlayerPrefs.GetInt(("Car" + carsmanager.cars_specs[OnScreenCarID].CarName) +"_Vinyl_"+ OnscreenVinylID + "_ColourID");
	}
	/// <summary>
	/// Mirror of NextVinyl, wrapping from 0 to the last vinyl.
	/// </summary>
	public void PrevVinyl()
	{
		if(OnscreenVinylID == 0)
		{
			OnscreenVinylID = vinylIcons.Length-1;
			ShowDetails();
			ShowVinyl ();
		}
		else
		{
			OnscreenVinylID--;
			ShowDetails();
			ShowVinyl ();
		}
		OnScreenVinylColorID = PlayerPrefs.GetInt(("Car" + carsmanager.cars_specs[OnScreenCarID].CarName) +"_Vinyl_"+ OnscreenVinylID + "_ColourID");
	}

	/// <summary>
	/// Undoes the preview. The car's CurrentTexture goes back as decal mask and texture. Decal
	/// power and colour are recomputed for the applied vinyl the same way ShowVinyl does. The body
	/// colour then goes through CarColourUpdate before the car is hidden.
	/// </summary>
	public void OnCustomizeBack()
	{
		Texture TMPoldTexture = carsmanager.cars_specs[OnScreenCarID].CurrentTexture;
		carsmanager.cars_specs[OnScreenCarID].mymaterial.SetTexture("_DecalMask",TMPoldTexture);
		carsmanager.cars_specs[OnScreenCarID].mymaterial.SetTexture("_DecalTex",TMPoldTexture);
		if(carsmanager.cars_specs[OnScreenCarID].CurrentVinylIndex == 0)
		{
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 0);
		}
		else
		{
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 1);
		}
		// Resets to the applied vinyl so that the colour and decal steps below match what the car
		// actually wears.
		OnscreenVinylID = carsmanager.cars_specs[OnScreenCarID].CurrentVinylIndex;



		OnScreenVinylColorID = carsmanager.cars_specs[OnScreenCarID].VinylsColorID[OnscreenVinylID];
		if(OnscreenVinylID == 0)
		{
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 0);
		}
		else
		{
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 1);
			if (carsmanager.cars_specs[OnScreenCarID].isVinylPurchased[OnscreenVinylID] == false) 
			{
				if(OnscreenVinylID == 2)
				{
					carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", Color.black);
				}
				else
				{
					carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", Color.white);
				}
			}
			else
			{
				
				carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[carsmanager.cars_specs[OnScreenCarID].VinylsColorID[OnscreenVinylID]]);
			}
		}

		// StockColor is overwritten with the on-screen colour only for an owned car.
		if (carsmanager.cars_specs [OnScreenCarID].isPurchased) {
			carsmanager.cars_specs [OnScreenCarID].StockColor = CarsColor [OnScreenCarColorID];
		}
		carsmanager.cars_specs[OnScreenCarID].CarColourUpdate(OnScreenCarColorID);
		carsmanager.Cars[OnScreenCarID].SetActive(false);

	}

	/// <summary>
	/// Compares the balance in the vinyl's currency (gold for pro vinyls, coins otherwise) with
	/// VinylCost. On success it records the purchase with the current colour index, deducts the
	/// cost, plays sound 0 after 0.15 s and replaces Purchase with Apply. With too few funds only
	/// the out-of-coins popup opens; for example, a cost of 500 with 499 coins.
	/// </summary>
	public void PurchaseVinyl()
	{
		if(carsmanager.cars_specs[OnScreenCarID].isProVinyl[OnscreenVinylID] == true)
		{
			if(datamanager.CurrentGoldCoins >= carsmanager.cars_specs[OnScreenCarID].VinylCost[OnscreenVinylID])
			{
				carsmanager.cars_specs[OnScreenCarID].PurchaseVinyl(OnscreenVinylID,OnScreenVinylColorID);
				datamanager.decGold(carsmanager.cars_specs[OnScreenCarID].VinylCost[OnscreenVinylID]);
				PurchaseButton.SetActive(false);
				GoldCoins.SetActive (false);
				audiomanager.PlayFXDelay (0, 0.15f);
				ApplyButton.SetActive(true);
			}
			else
			{
				menumanager.OutOfCOinsPopUp.SetActive(true);
			}

		}
		else
		{
			if(datamanager.CurrentCoins >= carsmanager.cars_specs[OnScreenCarID].VinylCost[OnscreenVinylID])
			{
				carsmanager.cars_specs[OnScreenCarID].PurchaseVinyl(OnscreenVinylID,OnScreenVinylColorID);
				datamanager.decCoin(carsmanager.cars_specs[OnScreenCarID].VinylCost[OnscreenVinylID]);
				SilverCoins.SetActive(false);
				PurchaseButton.SetActive(false);
				audiomanager.PlayFXDelay (0, 0.15f);
				ApplyButton.SetActive(true);
			}
			else
			{
				menumanager.OutOfCOinsPopUp.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Passes the previewed vinyl and colour to the car's specs, then shows Own in place of Apply,
	/// which is what ShowDetails shows for the current vinyl.
	/// </summary>
	public void ApplyVinyl()
	{
		
		carsmanager.cars_specs[OnScreenCarID].ApplyVinyl(OnscreenVinylID,OnScreenVinylColorID);
		ApplyButton.SetActive(false);
		OwnButton.SetActive(true);
	}


	/// <summary>
	/// Sets the preview material for OnscreenVinylID. Index 0 turns decal power off and hides the
	/// vinyl colour picker. Other indices turn decal power on and choose a decal colour. The
	/// vinyl's texture from myTextures is passed to ShowTempTexture in every case, including index
	/// 0.
	/// </summary>
	public void ShowVinyl()
	{
		if(OnscreenVinylID == 0)
		{
			VinylColourChanger.SetActive(false);
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 0);
		}
		else
		{
			carsmanager.cars_specs[OnScreenCarID].mymaterial.SetFloat("_decalPower", 1);
			VinylColourChanger.SetActive(true);
			if (carsmanager.cars_specs[OnScreenCarID].isVinylPurchased[OnscreenVinylID] == false) 
			{
				// A vinyl that is not bought gets a fixed decal colour: black for index 2, white
				// for any other.
				if(OnscreenVinylID == 2)
				{
					carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", Color.black);
				}
				else
				{
					carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", Color.white);
				}
			}
			else
			{
				
				// An owned vinyl shows its saved colour from VinylsColorID, not
				// OnScreenVinylColorID.
				carsmanager.cars_specs[OnScreenCarID].mymaterial.SetColor("_DecalColor", VinylColor[carsmanager.cars_specs[OnScreenCarID].VinylsColorID[OnscreenVinylID]]);
			}
		}

		carsmanager.cars_specs[OnScreenCarID].ShowTempTexture(carsmanager.cars_specs[OnScreenCarID].myTextures[OnscreenVinylID]);
	}
	
	/// <summary>
	/// OnCustomizeBack runs first so the car leaves with its applied look. MyBehaviour is then
	/// pointed at the garage menu, and the menu index records that the player came from
	/// customisation.
	/// </summary>
	public void _ToGarage()
	{
		OnCustomizeBack();
		gameObject.GetComponent<MyBehaviour>().MyContentsToDisplay = menumanager.GarageMenu;
		menumanager.currentmenuindex = MenuIndex.atGrg_frm_Cust;
		gameObject.GetComponent<MyBehaviour>().DisplayContents();
		
	}
	/// <summary>
	/// Same sequence as _ToGarage, but it targets the car purchase menu.
	/// </summary>
	public void _ToCarDealer()
	{
		OnCustomizeBack();
		gameObject.GetComponent<MyBehaviour>().MyContentsToDisplay = menumanager.PurchaseCarMenu;
		menumanager.currentmenuindex = MenuIndex.atPur_frm_Cust;
		gameObject.GetComponent<MyBehaviour>().DisplayContents();
		
	}

}

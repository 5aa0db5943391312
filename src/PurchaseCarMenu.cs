/*
 * Car showroom. ShowRoom_Menu swaps to the rig camera, hides every rig car and starts on the
 * player's current car. NextCar and PrevCar step through cars_specs with wraparound. ShowCar fills
 * the stat labels and picks buttons by owned and pro status. PurchaseCar charges gold for pro cars
 * and coins for the rest. SelectCar, CutomizeCar and the menu methods pass control on through
 * menumanager's currentmenuindex.
 */
using UnityEngine;

public class PurchaseCarMenu : MonoBehaviour
{
	public enum MyMenu{PurchaseCar,Garage}
	public MyBehaviour MyParent;
	public MenuManager menumanager;
	public CarsManager carmanager;
	public AudioManager audiomanager;
	public GameObject BackgroundSprites;
	public UILabel CarName_Label, CarScore_Label, CarPower_Label, CarWeight_Label, CarGrip_Label, CarGear_Label, Price;
	public int OnscreenCarId;
	public string CarName;
	public GameObject OnScreenCar;
	public GameObject PurchaseButton, Pro_PurchaseButton, OwnedButton;
	public UILabel CarLevel_Label;
	public MyMenu mymenu;
	bool carfound;
	public int SelectedCarId;
	public GameObject SelectCarButton, SelectedCarButton;
	public GameObject CustomizeCarButton;
	public UILabel season;
	public GameData datamanager;
	/// <summary>
	/// Palette indexed by a car's CarColorID and VinylsColorID entries.
	/// </summary>
	public Color[] Colors;
	public GameObject CustomizationMenu,CarShowCaseMenu,CarUpgradesMenu,GarageMenu;
	public GameObject MenuButtons;
	public GameObject[] Car_details;
	public GameObject myCarDetails;


	void OnEnable()
	{

	}

	public void ShowRoom_Menu()
	{
		// audiomanager is found by tag here, and PurchaseCar plays its coin sound through it.
		audiomanager = GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();

		BackgroundSprites.SetActive(false); // hides the bg sprites for different game modes.
		menumanager.Menu_Cam.SetActive(false); // disables the main cam
		menumanager.Rig_Cam.SetActive(true); // enables the car rig cam
		CarShowCaseMenu.SetActive(true);


		// this hides all cars displayed on rigs
		for(int i =0; i<carmanager.cars_specs.Length; i++) carmanager.Cars[i].SetActive(false);
		OnscreenCarId = carmanager.C_CarID; // playe's actual curent car id
		CarName = carmanager.cars_specs[OnscreenCarId].myName; // this car name is passed to the car name to disp at ShowCar below
		ShowCar(OnscreenCarId);

	}

	void ShowCar(int ID)
	{
		season.text = ""+ carmanager.cars_specs[ID].CarLevel;
		CarLevel_Label.text = ""+ carmanager.cars_specs[ID].engineclass;
		carmanager.Dis_Cars(); // hide the dispy cars
		carmanager.Cars[ID].SetActive(true);
		CarName = carmanager.cars_specs[ID].myName;
		CarName_Label.text = ""+ CarName;
		CarScore_Label.text = ""+ carmanager.cars_specs[ID].C_Car_Score;
		CarPower_Label.text = ""+ carmanager.cars_specs[ID].StockPower_Value;
		CarWeight_Label.text = ""+ carmanager.cars_specs[ID].StockeWeight_Value;
		CarGrip_Label.text = ""+ carmanager.cars_specs[ID].StockGrip_Value;
		CarGear_Label.text = ""+ carmanager.cars_specs[ID].StockGear_Value;
		SelectedCarId = ID;
		Price.text = ""+ carmanager.cars_specs[ID].Price;
		// An unowned car hides MenuButtons and the owned badge, then shows the gold purchase
		// button for pro cars or the normal one otherwise. An owned car shows the badge, with
		// Selected when it is the player's current car and Select otherwise.
		if(!carmanager.cars_specs[ID].isPurchased)
		{
			MenuButtons.SetActive(false);
			OwnedButton.SetActive(false);
			if(carmanager.cars_specs[ID].isPro)
			{PurchaseButton.SetActive(false);Pro_PurchaseButton.SetActive(true);}
			else{PurchaseButton.SetActive(true);Pro_PurchaseButton.SetActive(false); }
		}
		else 
		{
			MenuButtons.SetActive(true);
			PurchaseButton.SetActive(false);
			Pro_PurchaseButton.SetActive(false);
			OwnedButton.SetActive(true);
			if(OnscreenCarId == carmanager.C_CarID)
			{
				SelectCarButton.SetActive(false);
				SelectedCarButton.SetActive(true);
			}
			else
			{
				SelectedCarButton.SetActive(false);
				SelectCarButton.SetActive(true);
			}
		

		}
	}

	public void ShowCarVisuals(int ID)
	{	
		int CurrentVinylID = carmanager.cars_specs[ID].CurrentVinylIndex;
		Color decalColor =  Colors[carmanager.cars_specs[ID].VinylsColorID[CurrentVinylID]];
		carmanager.cars_specs[ID].mymaterial.color = Colors[carmanager.cars_specs[ID].CarColorID];// this is my car color

		// Vinyl index 0 turns the decal off. Any other index turns on _decalPower and tints the
		// decal from the palette. For example, CurrentVinylIndex 2 uses Colors[VinylsColorID[2]]
		// and shows myTextures[2].
		if(CurrentVinylID == 0)
		{carmanager.cars_specs[ID].mymaterial.SetFloat("_decalPower", 0f);}
		else
		{
			carmanager.cars_specs[ID].mymaterial.SetFloat("_decalPower", 1f);
			carmanager.cars_specs[ID].mymaterial.SetColor("_DecalColor", decalColor);
		}

		carmanager.cars_specs[ID].ShowTempTexture(carmanager.cars_specs[ID].myTextures[CurrentVinylID]);
	}

	public void NextCar()
	{
		carmanager.Cars[OnscreenCarId].SetActive(false);
		// Wraps around: with 10 cars, ID 9 goes to 0, and in PrevCar ID 0 goes to 9.
		if(OnscreenCarId < carmanager.cars_specs.Length - 1) OnscreenCarId++;
		else OnscreenCarId = 0;
		CarName = carmanager.cars_specs[OnscreenCarId].myName;
		ShowCar(OnscreenCarId);
	}

	public void PrevCar()
	{
		carmanager.Cars[OnscreenCarId].SetActive(false);
		if(OnscreenCarId > 0) OnscreenCarId--;
		else OnscreenCarId = carmanager.cars_specs.Length - 1;
		CarName = carmanager.cars_specs[OnscreenCarId].myName;
		ShowCar(OnscreenCarId);
	}

	public void PurchaseCar()// buy button
	{
		// Pro cars are paid in gold coins and the others in coins. If the balance is short, only
		// the out-of-coins popup opens and nothing is charged. Otherwise the car is marked
		// purchased, then the price is deducted.
		if(carmanager.cars_specs[OnscreenCarId].isPro)
		{
			if(datamanager.CurrentGoldCoins < carmanager.cars_specs[OnscreenCarId].Price)
				menumanager.OutOfCOinsPopUp.SetActive(true);
			else
			{
				carmanager.cars_specs[OnscreenCarId].PurchaseCar();
				datamanager.decGold(carmanager.cars_specs[OnscreenCarId].Price);
				PurchaseButton.SetActive(false);		
				Pro_PurchaseButton.SetActive(false);
				OwnedButton.SetActive(true);		
				audiomanager.PlayCoins(0.15f);
			}
			
		}
		else
		{
			if(datamanager.CurrentCoins < carmanager.cars_specs[OnscreenCarId].Price)
				menumanager.OutOfCOinsPopUp.SetActive(true);
			
			else
			{
				carmanager.cars_specs[OnscreenCarId].PurchaseCar();
				datamanager.decCoin(carmanager.cars_specs[OnscreenCarId].Price);
				PurchaseButton.SetActive(false);		
				Pro_PurchaseButton.SetActive(false);
				OwnedButton.SetActive(true);		
				audiomanager.PlayCoins(0.15f);
			}
		}

	}

	public void CutomizeCar()
	{
		// Points the parent at the customize menu and marks the garage as the return route before
		// it displays.
		MyParent.MyContentsToDisplay = menumanager.CarCustomizeMenu;
		menumanager.currentmenuindex = MenuIndex.atCust_frm_Grg;

		MyParent.DisplayContents();
	}

	public void SelectCar()
	{
		// Garage selection goes to GarageMenu. Showroom selection makes the on-screen car current,
		// rereads car and user data and refreshes the top bar. Any other menu index does nothing.
		if(menumanager.currentmenuindex == MenuIndex.atGarageMenu)
		{
			menumanager.GarageMenuChild.GetComponent<GarageMenu>().SelectCar();
		}
		else if(menumanager.currentmenuindex == MenuIndex.atShowRoom)
		{
			carmanager.UpdateCar(OnscreenCarId);
			carmanager.ReadData();
			SelectCarButton.SetActive(false);
			SelectedCarButton.SetActive(true);
			datamanager.UserPrefRead();// for EXP
			menumanager.TopBar.GetComponent<TopBarBeahviour>().ReadUserData();
		}
	}
	
	public void ShowCustomizationMenu()
	{
		CarShowCaseMenu.SetActive(false);
		CustomizationMenu.SetActive(true);
		MenuButtons.SetActive(false);
		for(int i=0; i<Car_details.Length; i++) Car_details[i].SetActive(false);
		
		// Records whether customization was entered from the garage or the showroom. Any other
		// index is left as it is.
		if(menumanager.currentmenuindex == MenuIndex.atGarageMenu)
		{
			menumanager.currentmenuindex = MenuIndex.atCust_frm_Grg;
		}
		else if(menumanager.currentmenuindex == MenuIndex.atShowRoom)
		{
			menumanager.currentmenuindex = MenuIndex.atCust_frm_ShowRoom;
		}
	}

	public void ShowUpgradesMenu()
	{
		CarShowCaseMenu.SetActive(false);
		CarUpgradesMenu.SetActive(true);
		// Opening upgrades always sets the car-upgrade menu index.
		menumanager.currentmenuindex = MenuIndex.atCarUpgradeMenu;
	}

}

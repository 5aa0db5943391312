/*
 * Runs the garage showroom. ShowGarageMenu switches to the rig camera, hides every car and shows
 * the current one, while NextCar and PrevCar step cyclically through purchased cars. ShowCar fills
 * the stat labels from CarsManager.cars_specs and toggles the select or selected button.
 * ShowCarVisuals applies colour and vinyl to the car's material. SelectCar commits the on-screen
 * car and refreshes the saved user data and the top bar.
 */
using UnityEngine;

public class GarageMenu : MonoBehaviour 
{

	public MyBehaviour MyParent;
	public MenuManager menumanager;
	public CarsManager carmanager;
	public AudioManager audiomanager;
	public GameObject BackgroundSprites;

	public UILabel CarName_Label;
	public UILabel CarScore_Label;
	public UILabel CarPower_Label;
	public UILabel CarWeight_Label;
	public UILabel CarGrip_Label;
	public UILabel CarGear_Label;
	public UILabel Price;
	
	public int OnscreenCarId;
	public string CarName;

	public GameObject OnScreenCar;
	public GameObject PurchaseButton;
	public GameObject Pro_PurchaseButton;
	public GameObject OwnedButton;

	public UILabel CarLevel_Label;
	/// <summary>
	/// Loop flag shared by NextCar and PrevCar. Each resets it to false after use so that the next
	/// search runs.
	/// </summary>
	bool carfound;
	public int SelectedCarId;

	public GameObject SelectCarButton;
	public GameObject SelectedCarButton;
    public GameObject CustomizeCarButton;

    public UILabel season;

    public GameData datamanager;


    public Color[] Colors;
	public GameObject CustomizationMenu;
	public GameObject CarShowCaseMenu;
	public GameObject CarUpgradesMenu;
	public GameObject MenuButtons;
	public GameObject myCarDetails;

	void OnEnable()
	{
	}
	
	public void ShowGarageMenu()
	{

		audiomanager=GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();

		BackgroundSprites.SetActive(false);
		menumanager.Menu_Cam.SetActive(false);
		menumanager.Rig_Cam.SetActive(true);
		// The loop is bounded by cars_specs.Length, so Cars needs at least that many entries.
		for(int a=0;a<carmanager.cars_specs.Length;a++)
		{
			carmanager.Cars[a].SetActive(false);
		}
		OnscreenCarId=carmanager.C_CarID;
		CarName=carmanager.cars_specs[OnscreenCarId].myName;
		ShowCar(OnscreenCarId);

		MenuButtons.SetActive(true);

	}

	void ShowCar(int ID)
	{

        season.text = string.Empty + carmanager.cars_specs[ID].CarLevel;

        CarLevel_Label.text = string.Empty + carmanager.cars_specs[ID].engineclass;


		carmanager.Dis_Cars();
		carmanager.Cars[ID].SetActive(true);
		CarName=carmanager.cars_specs[ID].myName;
		CarName_Label.text=string.Empty+CarName;
		
		CarScore_Label.text=string.Empty+carmanager.cars_specs[ID].C_Car_Score;
		CarPower_Label.text=string.Empty+carmanager.cars_specs[ID].StockPower_Value;
		CarWeight_Label.text=string.Empty+carmanager.cars_specs[ID].StockeWeight_Value;
		CarGrip_Label.text=string.Empty+carmanager.cars_specs[ID].StockGrip_Value;
		CarGear_Label.text=string.Empty+carmanager.cars_specs[ID].StockGear_Value;
		SelectedCarId=ID;


			
			// The button choice compares OnscreenCarId, not ID, with the current car. Every caller
			// here sets OnscreenCarId to ID before calling.
			SelectedCarButton.SetActive(false);
			SelectCarButton.SetActive(false);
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
        

        ShowCarVisuals(ID);
	}


	public void ShowCarVisuals(int ID)
	{
		int vinylIndex = carmanager.cars_specs [ID].CurrentVinylIndex;
		// Colors is indexed by the colour stored for the current vinyl and by the body colour, so
		// every stored ID must be below Colors.Length.
		Color decalColor = Colors [carmanager.cars_specs [ID].VinylsColorID [vinylIndex]];
		

		carmanager.cars_specs [ID].mymaterial.color = Colors [carmanager.cars_specs [ID].CarColorID];

		// Vinyl 0 turns the decal off with _decalPower 0. Any other vinyl turns it on and tints
		// it.
		if(vinylIndex==0) {
			
			carmanager.cars_specs [ID].mymaterial.SetFloat ("_decalPower", 0); 


		} else {
			carmanager.cars_specs [ID].mymaterial.SetFloat ("_decalPower", 1);
			carmanager.cars_specs [ID].mymaterial.SetColor ("_DecalColor", decalColor);
		}


		carmanager.cars_specs [ID].ShowTempTexture (carmanager.cars_specs [ID].myTextures [vinylIndex]);

	}
	
	public void NextCar()
	{
		// Example: with 4 cars, car 3 on screen and only car 1 purchased, the search wraps from 4
		// to 0, then tries 1 and stops, so car 1 is shown. If the search returns to the current
		// car, that car is not redrawn because it equals the SelectedCarId that ShowCar set last.
		int CarId=OnscreenCarId+1;

		while(!carfound)
		{
			if(CarId==carmanager.cars_specs.Length)
			{
				CarId=0;
			}

			if(carmanager.cars_specs[CarId].isPurchased)
			{
				OnscreenCarId=CarId;
				carfound=true;
			}

			CarId=CarId+1;
		}

		if(carfound)
		{
			if(OnscreenCarId!=SelectedCarId)
			{
				ShowCar(OnscreenCarId);
			}
			carfound=false;
		}

	}

	public void PrevCar()
	{
		// Mirrors NextCar, wrapping from below 0 to the last index.
		int CarId=OnscreenCarId-1;
		
		while(!carfound)
		{
			if(CarId<0)
			{
				CarId=carmanager.cars_specs.Length-1;
			}
			
			if(carmanager.cars_specs[CarId].isPurchased)
			{
				OnscreenCarId=CarId;
				carfound=true;
			}
			
			CarId=CarId-1;
		}
		
		if(carfound)
		{	
			if(OnscreenCarId!=SelectedCarId)
			{
				ShowCar(OnscreenCarId);
			}
			carfound=false;
		}
		
	}

	public void CutomizeCar()
	{
		MyParent.MyContentsToDisplay=menumanager.CarCustomizeMenu;
		menumanager.currentmenuindex=MenuIndex.atCust_frm_Grg;
		MyParent.DisplayContents();
	}


	/// <summary>
	/// The car is committed through CarsManager first; then the buttons flip and the saved user
	/// data and top bar are read again.
	/// </summary>
	public void SelectCar()
	{
		carmanager.UpdateCar (OnscreenCarId);
		carmanager.ReadData();
		SelectCarButton.SetActive(false);
		SelectedCarButton.SetActive(true);
		datamanager.UserPrefRead();
		menumanager.TopBar.GetComponent<TopBarBeahviour>().ReadUserData();
	}


	public void ShowCustomizationMenu()
	{
		CarShowCaseMenu.SetActive (false);
		CustomizationMenu.SetActive (true);
		MenuButtons.SetActive (false);
		menumanager.currentmenuindex = MenuIndex.atCustomizeMenu;
	}

	public void ShowUpgradesMenu()
	{
		CarShowCaseMenu.SetActive (false);
		CarUpgradesMenu.SetActive (true);
	
		menumanager.currentmenuindex = MenuIndex.atCarUpgradeMenu;
	}
}

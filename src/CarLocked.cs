/*
 * Keeps one car's lock, purchase, colour and selection state in PlayerPrefs and mirrors that state
 * on its buttons. Awake reads or seeds the key named after CarName as Locked or Unlocked and sets
 * the buttons to match. Buy spends Money or FPoints to unlock the car. ChangeColor and
 * SetStockColor write the body colour and a flag that OnEnable reads to restore it. SelectCar
 * stores myCarIndex as SelectedIndex, which OnEnable compares to label the select button.
 */
using UnityEngine;

public class CarLocked : MonoBehaviour 
{        
    public int CarPrice;
    /// <summary>
    /// True while the car's key reads Locked; Buy and SelectCar check it.
    /// </summary>
    public bool locked;
    public bool show;
    public int TotalCredits;
    public int TotalFPoints;
    public CreditManager creditManager;
    public int myCarIndex;


	[Header ("Car Details")]
		public string CarName = "HondaCivic";

	
    [Header("Car Color Details")]
		[Space(10)]
		    public Material Body;
		    public Color[] Colors;
		    public int ColorIndex;
		    public Color StockColor;

    [Space(10)]
    [Header ("Car specs")]    
	    public bool isPro;
		public GameObject SelectButton;
		public UILabel SelectLabel;
		public GameObject BuyButton;
		public UILabel PriceLabel;
		public GameObject CustomizeButton;    
		public GameObject UpgradesButton;
    	private int SelectedIndex;
		public bool isSignature;

    void Awake ()
    {
        SelectedIndex = PlayerPrefs.GetInt("SelectedIndex");
		creditManager = GameObject.Find("CreditManager").GetComponent<CreditManager>();
        TotalCredits = PlayerPrefs.GetInt("Money");
        TotalFPoints = PlayerPrefs.GetInt ("FPoints");

        // The car named HondaCivic is forced to Unlocked on every Awake, before the stored state
        // is read.
        if (CarName == "HondaCivic")
        {
            PlayerPrefs.SetString(CarName, "Unlocked");

        }
        // A missing or empty key is seeded as Locked.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(CarName)))
        {
            PlayerPrefs.SetString(CarName, "Locked");
            locked = true;
            show = true;
            BuyButton.SetActive(true);
			PriceLabel.text = CarPrice.ToString();
        }
        else
        {
            // A stored value other than Locked or Unlocked changes no flags or buttons.
            if (PlayerPrefs.GetString(CarName) == "Locked")
            {
                locked = true;
                show = true;
                BuyButton.SetActive(true);
				PriceLabel.text = CarPrice.ToString();
            }
            else if (PlayerPrefs.GetString(CarName) == "Unlocked")
            {
                locked = false;
                show = false;
                BuyButton.SetActive(false);
                SelectButton.SetActive(true);
				CustomizeButton.SetActive(true);
				UpgradesButton.SetActive(true);
            }
        }        
    }

    /// <summary>
    /// Rereads both balances from PlayerPrefs so it uses amounts changed elsewhere. Pro cars cost
    /// FPoints and others cost Money. For example, Money 1200 and CarPrice 1000 on a locked non-pro
    /// car leave Money at 200 and the car unlocked. With too little funds, or on an unlocked car,
    /// nothing happens.
    /// </summary>
    public void Buy ()
    {
        TotalCredits = PlayerPrefs.GetInt("Money");
		TotalFPoints = PlayerPrefs.GetInt ("FPoints");
        if (!isPro)
        {
		    if ((TotalCredits >= CarPrice) && (locked))
            {
                PlayerPrefs.SetString(CarName, "Unlocked");
                int Balancemoney = TotalCredits - CarPrice;
                PlayerPrefs.SetInt("Money", Balancemoney);
                locked = false;
				creditManager.UpdateCredits();
                show = false;
                BuyButton.SetActive(false);
                SelectButton.SetActive(true);
            }
        }
        else
        {
            if ((isPro) && (TotalFPoints >= CarPrice) && (locked))
            {
                PlayerPrefs.SetString(CarName, "Unlocked");
                int Balancemoney = TotalFPoints - CarPrice;
                PlayerPrefs.SetInt("FPoints", Balancemoney);
                locked = false;
				creditManager.UpdateCredits();
                show = false;
                BuyButton.SetActive(false);
                SelectButton.SetActive(true);
            }

        }
    }

    /// <summary>
    /// Writing a StockColor flag of 0 makes OnEnable restore this indexed colour.
    /// </summary>
    public void ChangeColor (int myColor)
    {		
		Body.SetColor("_DiffuseColor", Colors[myColor]);
		PlayerPrefs.SetInt(CarName +"_Color", myColor);
		PlayerPrefs.SetInt(CarName +"_StockColor", 0);
    }

	/// <summary>
	/// A flag of 1 makes OnEnable use StockColor in place of the indexed colour.
	/// </summary>
	public void SetStockColor ()
	{		
		Body.SetColor("_DiffuseColor", StockColor);
		PlayerPrefs.SetInt(CarName +"_StockColor", 1);
	}
    void OnEnable()
    {
        SelectedIndex = PlayerPrefs.GetInt("SelectedIndex");
        if (locked)
        {
            BuyButton.SetActive(true);
        }

        else
        {            
            if (SelectedIndex == myCarIndex)
            {
                SelectLabel.text = "Selected";
				SelectButton.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
				SelectLabel.text = "Select";
				SelectButton.GetComponent<UIButton>().isEnabled = true;
            }
           
            // A colour is restored only after ChangeColor has saved an index; until then the
            // material keeps whatever colour it has.
            if (PlayerPrefs.HasKey(CarName+"_Color"))
            {
				int SC = PlayerPrefs.GetInt(CarName +"_StockColor");
				if(SC == 0){
            	ColorIndex = PlayerPrefs.GetInt(CarName+"_Color");
			   	Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
				}
				else
				{
					Body.SetColor("_DiffuseColor", StockColor);
				}
            }

        }
    }

    	public void EvaluateMods()
		{}
        /// <summary>
        /// Only an unlocked car can become the selected one.
        /// </summary>
        public void SelectCar()
        {
            if (locked == false)
            {
                PlayerPrefs.SetInt("SelectedIndex", myCarIndex);
                SelectLabel.text = "Selected";
				SelectButton.GetComponent<UIButton>().isEnabled = false;
            }
        }
}

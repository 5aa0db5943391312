/*
 * Tracks which car the player has selected by storing its index in PlayerPrefs. ReadData copies
 * that car's name and score from the matching CarSpecs entry, recounts owned cars and refreshes
 * the top bar. UpdateCar saves a new selection and then reloads everything through ReadData.
 */
using UnityEngine;

public class CarsManager : MonoBehaviour {


	public GameData datamanager;
	public MenuManager menumanager;
	public CarSpecs[] cars_specs;
	public GameObject[] Cars;

	public int C_CarID;
	public int C_CarScore;

	public string C_CarName;

	public GameObject C_Car;

	public int PurchasedCars;

	// Use this for initialization
	private void OnEnable () {
		ReadData ();
	}

	public void ReadData()
	{
		if (PlayerPrefs.HasKey ("Player_C_CarID")) {
			// The stored index must lie inside cars_specs, or the lookups below throw.
			C_CarID = PlayerPrefs.GetInt ("Player_C_CarID");
		} else {
			PlayerPrefs.SetInt("Player_C_CarID",0);
			C_CarID = PlayerPrefs.GetInt ("Player_C_CarID");
		}

			C_CarName = cars_specs [C_CarID].myName;

		C_CarScore = cars_specs [C_CarID].C_Car_Score;
		PurchasedCars = CollectedCar ();
		menumanager.TopBar.GetComponent<TopBarBeahviour> ().ReadUserData ();

	}

	public void UpdateCar(int CarID)
	{
		PlayerPrefs.SetInt ("Player_C_CarID", CarID);
		PlayerPrefs.SetString ("Player_C_CarName", cars_specs [CarID].CarName);
		PlayerPrefs.SetInt ("CarScore", cars_specs [CarID].C_Car_Score);
		ReadData ();
	}

	public void Dis_Cars()
	{
		for (int X=0; X < Cars.Length; X++) {
			Cars [X].SetActive (false);
		}
	}

	/// <summary>
	/// Counts owned cars and caches the count. For example, three entries with isPurchased set out
	/// of five gives 3.
	/// </summary>
	public int CollectedCar()
	{
		int value = 0;
		for (int X=0; X < cars_specs.Length; X++) {
			if(cars_specs[X].isPurchased==true){
				value=value+1;
			}
		}
		PurchasedCars = value;
		return value;
	}

}

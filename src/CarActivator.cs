/*
 * Awake activates one car model from the static race settings in MissionManager. An AI instance
 * shows the enemy car at EnemyIndex and requests an interstitial if none is loaded. A player
 * instance in a MostWanted race plays the cinematic, shows the cop car for the selected season and
 * writes back the car name and categories. Any other player instance shows the car at PlayerIndex.
 */
using UnityEngine;

public class CarActivator : MonoBehaviour
{
	public bool isAI;
	public static int PlayerCar_ID;
	public static int EnemyCar_ID;

	public GameObject[] Cars;
	public GameObject[] CopCars;

	int CopID;
	public GameObject Cinematics;

	public static bool isCop;

    AddManager admanager;

	void Awake ()
	{

		if (isAI) {
			EnemyCar_ID = MissionManager.EnemyIndex;
			isCop = MissionManager.RaceType == "MostWanted";
			Cars [EnemyCar_ID].SetActive (true);

            admanager = GameObject.FindWithTag("AdManager").GetComponent<AddManager>();

            if (!admanager.IsInterstisialsAdReady)
            {

                admanager.LoadInterstitialAd();

            }

		

		} else if (MissionManager.RaceType == "MostWanted") {

			Cinematics.GetComponent<Animation>().CrossFade("Effect");

			isCop = true;
			// Seasons start at 1, so season 1 maps to CopCars[0]. Only indices 0 to 2 set the name
			// and categories.
			CopID = MissionManager.SelectedSeason - 1;

			CopCars[CopID].SetActive(true);
			switch(CopID)
			{
			case 0:
				MissionManager.PlayerCarName="Dodge Challenger";
				MissionManager.PlayerCarCategory="D";
				MissionManager.EnemyCarCategory="D";
				break;
			case 1:
				MissionManager.PlayerCarName="Lamborghini Aventador SV";
				MissionManager.PlayerCarCategory="E";
				MissionManager.EnemyCarCategory="E";
				break;
			case 2:
				MissionManager.PlayerCarName="Bugatti Veyron Vitesse";
				MissionManager.PlayerCarCategory="F";
				MissionManager.EnemyCarCategory="F";
				break;
			}

		} else {
				PlayerCar_ID = MissionManager.PlayerIndex;
				Cars [PlayerCar_ID].SetActive (true);
		
				
			}
		

	}

}

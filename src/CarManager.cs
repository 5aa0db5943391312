/*
 * Reads the saved SelectedIndex into CarToSelect on Awake; NextCar does nothing.
 */
using UnityEngine;

public class CarManager : MonoBehaviour {

    public GameObject[] CarInUse;
	public int CarToSelect;

    public GameObject[] CarSpecs;
    void Awake () 
    {
        CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
     
	}

    public void NextCar() 
    {
    
    }
}

/*
 * Turns off the assigned Cam object whenever this component is enabled.
 */
using UnityEngine;

public class CamDisable : MonoBehaviour 
{

	public GameObject Cam;

	void OnEnable()
	{
		Cam.SetActive(false);
	
	}
	

}

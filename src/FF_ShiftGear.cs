/*
 * Gear-shift button that advances MeterScript's gear up to MaxGears, then disables its own
 * collider for shiftDelay seconds so repeat taps are ignored.
 */
using UnityEngine;
using System.Collections;

public class FF_ShiftGear : MonoBehaviour {
	public int currentGear ;
	public MeterScript myMeter ;
	public float shiftDelay;
	public int MaxGears;
	// Use this for initialization
	void Start () {
	
	}
	void OnClick()
	{
		if( currentGear < MaxGears){
		currentGear ++;
			myMeter.ShiftNow(currentGear);
		StartCoroutine(ChangeGear());
		}
	}
	IEnumerator ChangeGear()
	{
		GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(shiftDelay);
		GetComponent<BoxCollider>().enabled = true;
	}
}

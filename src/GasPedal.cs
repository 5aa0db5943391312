/*
 * Drives a MeterScript's acceleration flags from a held UI button and plays the player car's
 * CarStart clip forward on press and backward on release.
 */
using UnityEngine;
using System.Collections;

public class GasPedal : MonoBehaviour {
	bool pressing;
	bool once;
	public MeterScript myMeter;
	public FF_DragCarController Player;
	void Start(){
		// Requires an object tagged Player with an FF_DragCarController.
		Player=GameObject.FindWithTag("Player").GetComponent<FF_DragCarController>();
		StartCoroutine(FakeStart());
    }
	void OnPress(bool isPressed){
		if (isPressed){

			if (!once){

			   once = true;
			}
			myMeter.padelShift = true;
			myMeter.isAccel = true;
			Player.Anim.GetComponent<Animation>()["CarStart"].speed =3;
			Player.Anim.GetComponent<Animation>()["CarStart"].normalizedTime = Player.Anim.GetComponent<Animation>()["CarStart"].time / Player.Anim.GetComponent<Animation>()["CarStart"].length;
			Player.Anim.GetComponent<Animation>().Play("CarStart");
		}

		else {

			// Release clears all three meter flags, jumps the clip to its end and plays it at
			// speed -3, running it back toward the start.
			myMeter.isTriggered=false;
			myMeter.padelShift = false;
			myMeter.isAccel = false;
			Player.Anim.GetComponent<Animation>()["CarStart"].normalizedTime = 1;
			Player.Anim.GetComponent<Animation>()["CarStart"].speed=-3;
			Player.Anim.GetComponent<Animation>().Play("CarStart");
		}
	}
	void NoPress(){
		pressing = false;
	}
	/// <summary>
	/// Pulses acceleration for 0.2 seconds at startup, then clears padelShift, isAccel and
	/// isTriggered.
	/// </summary>
	IEnumerator FakeStart(){
		myMeter.padelShift = true;
		myMeter.isAccel = true;
		yield return new WaitForSeconds(0.2f);
		myMeter.padelShift = false;
		myMeter.isAccel = false;
		myMeter.isTriggered=false;

	}
}

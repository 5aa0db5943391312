using UnityEngine;
using System.Collections;

/// <summary>
/// The player's rev needle and gas fill, the twin of EnemyMeterScript, and the race start. The
/// needle climbs while the pedal is held and falls otherwise; after the countdown both cars get
/// EnableControls and the timer starts. Each shift is graded against the band PerfectMin..PerfectMax
/// of the fill.
/// </summary>
public class MeterScript : MonoBehaviour {

	public float MeterSpeed = 70f;
	public float MeterUpSpeed = 30f;
	public float NosMultiplier = 1f;
	public bool isAccel;
	public bool padelShift;
	public bool isTriggered;
	public bool launched;
	public bool RaceEnded;
	public bool changingGear;
	public int currentGear;
	public UISprite GasFill;
	public Transform Needle;
	public float RPMNeedleRotation;
	public float fill_diff = 0.003475f;
	public float PerfectMin = 0.65f;
	public float PerfectMax = 0.8f;
	public float CountDown = 3f;
	public float shiftDelay = 0.25f;
	public RaceTimer Timer;
	public FF_DragCarController Player;
	public FF_DragAIController Enemy;

	void Start () {
		Player = GameObject.FindWithTag ("Player").GetComponent<FF_DragCarController> ();
		Enemy = GameObject.FindWithTag ("Enemy").GetComponent<FF_DragAIController> ();
		StartCoroutine (Launch ());
	}

	/// <summary>
	/// The start is perfect when the pedal holds the needle inside the band at the launch; the
	/// needle then drops as for a gear change.
	/// </summary>
	IEnumerator Launch () {
		yield return new WaitForSeconds (CountDown);
		MissionManager.isPerfectStart = isTriggered;
		MissionManager.perfectShifts = 0;
		currentGear = 1;
		MeterSpeed = MeterUpSpeed;
		launched = true;
		StartCoroutine (ShiftGears ());
		Player.SendMessage ("EnableControls");
		Enemy.SendMessage ("EnableControls");
		Timer.StartTimer ();
	}

	void Update () {
		// A full bar is angle 0.75 / fill_diff; the falling needle settles at the 0.25 floor.
		if (isAccel && !changingGear && !RaceEnded) {
			RPMNeedleRotation = Mathf.Min (RPMNeedleRotation + MeterSpeed * Time.deltaTime, 0.75f / fill_diff);
		} else if (GasFill.fillAmount > 0.25f) {
			RPMNeedleRotation = Mathf.Max (RPMNeedleRotation - MeterSpeed * Time.deltaTime, 0);
		}
		Needle.eulerAngles = new Vector3 (Needle.eulerAngles.x, Needle.eulerAngles.y, -RPMNeedleRotation);
		GasFill.fillAmount = 0.25f + RPMNeedleRotation * fill_diff;
		isTriggered = padelShift && !RaceEnded && InShiftBand ();
	}

	bool InShiftBand () {
		return GasFill.fillAmount >= PerfectMin && GasFill.fillAmount <= PerfectMax;
	}

	/// <summary>
	/// Below the band is an early shift, inside it a perfect one, above it a late one. The needle
	/// then drops while the gear changes and climbs again if the pedal is still held.
	/// </summary>
	public void ShiftNow (int gear) {
		if (!launched || RaceEnded) {
			return;
		}
		if (GasFill.fillAmount < PerfectMin) {
			Player.EarlyShift ();
		} else if (GasFill.fillAmount <= PerfectMax) {
			Player.PerfectShift ();
			MissionManager.perfectShifts++;
		} else {
			Player.LateShift ();
		}
		currentGear = gear;
		StartCoroutine (ShiftGears ());
	}

	IEnumerator ShiftGears () {
		changingGear = true;
		MeterSpeed = 150;
		yield return new WaitForSeconds (shiftDelay);
		MeterSpeed = MeterUpSpeed * NosMultiplier;
		changingGear = false;
	}

	/// <summary>
	/// The needle climbs NosMultiplier times faster while the nitro runs.
	/// </summary>
	public void NOS_Effect () {
		if (launched && !changingGear && !RaceEnded) {
			MeterSpeed = MeterUpSpeed * NosMultiplier;
		}
	}
}

/*
 * Drives the opponent's RPM needle and gas fill bar once launched: while isAccel is set and no
 * shift or race end blocks it, the rotation climbs at MeterSpeed per second; otherwise it falls
 * back until the fill reaches 0.25. StarterLaunched and ShiftNow both start ShiftGears. ShiftGears
 * holds the needle falling at a fast rate for a random delay, blips isAccel on, off and on, then
 * restores MeterSpeed to MeterUpSpeed. MeterUpSpeed is copied from the controller's MeterUp at
 * launch.
 */
using UnityEngine;
using System.Collections;

public class EnemyMeterScript : MonoBehaviour {
	
	public float MeterSpeed = 0.7f;
	public float MeterUpSpeed = 70f;
	public bool isAccel;
	public bool launched;
	public UISprite GasFill;
	public Transform Needle;
	public float RPMNeedleRotation;
	private float shiftDown =0.18f;
	public float shiftDelay  = 0.4f;
	private float ShiftUp;
	public int currentGear = 0;
	public bool changingGear;
	/// <summary>
	/// Maps needle rotation to fill as 0.25 + rotation * fill_diff, so a rotation of 100 gives 0.25
	/// + 0.3475 = 0.5975.
	/// </summary>
	public float fill_diff = 0.003475f; 
	public FF_DragAIController Enemy ;
	public bool RaceEnded;
	private bool gearsEnd;
	// Use this for initialization
	void Start () {
		Enemy = GameObject.FindWithTag("Enemy").GetComponent<FF_DragAIController>();

	}

	// Update is called once per frame
	void Update () {
		if (currentGear == 5 && !gearsEnd)
		{
			gearsEnd = true;
		}

		if(launched)
		{
				if (isAccel && !changingGear && !RaceEnded) {
					RPMNeedleRotation +=  MeterSpeed * Time.deltaTime;
					Needle.transform.eulerAngles = new Vector3(
						Needle.transform.eulerAngles.x,
						Needle.transform.eulerAngles.y,
						-RPMNeedleRotation		
						);
			GasFill.fillAmount = 0.25f + RPMNeedleRotation * fill_diff ;	
				} else {
			// Decay runs only while the fill is above 0.25, so the needle comes to rest near
			// rotation 0 instead of turning past the resting position.
			if (GasFill.fillAmount > 0.25f ) {
					RPMNeedleRotation -=  MeterSpeed * Time.deltaTime;
					Needle.transform.eulerAngles = new Vector3(
						Needle.transform.eulerAngles.x,
						Needle.transform.eulerAngles.y,
						-RPMNeedleRotation
						);
					GasFill.fillAmount = 0.25f + RPMNeedleRotation * fill_diff ;
				} 
			}
		}
	
	}

	public void StarterLaunched()
	{
			MeterUpSpeed = Enemy.MeterUp;
			currentGear = 1;
			isAccel = false;
		
			launched = true;
		StartCoroutine(ShiftGears());
	}

	public void ShiftNow (int gear) {
		isAccel = false;
		currentGear = gear ;
		// ShiftUp is derived from shiftDelay before ShiftGears overwrites it with a random value;
		// with the default 0.4 it becomes 0.11.
		ShiftUp = shiftDelay - 0.29f;
		StartCoroutine(ShiftGears());
	}

	IEnumerator ShiftGears ()
	{
		changingGear =  true;
		// While changingGear is true, Update takes the falling branch, so this high speed makes
		// the needle drop quickly during the shift pause.
		MeterSpeed = 150;	
	shiftDelay = Random.Range (0.22f , 0.32f);
		yield return new WaitForSeconds (shiftDelay);
		isAccel = true;
		yield return new WaitForSeconds (0.05f);

		isAccel = false;
		yield return new WaitForSeconds (0.05f);

		isAccel = true;
		// The value computed in ShiftNow is parked in shiftDelay, and the next ShiftNow subtracts
		// from it again.
		shiftDelay = ShiftUp;


		MeterSpeed = MeterUpSpeed;
		changingGear =  false;

	}


}

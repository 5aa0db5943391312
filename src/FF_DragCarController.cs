/*
 * Player car for a drag race. Each physics step it sends move and half its speed to ScrollCarEnv.
 * It spends any active nitrous boost, raises speed toward the current gear's cap, moves forward
 * and updates a progress fill. Shift methods advance the gear, set the acceleration rate, and play
 * a sound plus a short flame effect. StopCar sets the handbrake, after which speed falls until
 * move turns false. NosLevel, read from MissionManager.NitroStage in Awake, selects the boost
 * entry in Nos_Multiplier.
 */
using UnityEngine;
using System.Collections;

public class FF_DragCarController : MonoBehaviour {

	public string CarName;
	public string OldCarName;
	public bool move;
	public bool isHandbrake;
	/// <summary>
	/// Reset to 8 on every shift and only decays after the handbrake is set.
	/// </summary>
	private float wheelSpeed = 4.5f;
	public float BrakePower;
	public int MaxSpeed;
	public float currentSpeed;
	public float RPM;
	public float RMP_Multiplier;
	public int[] GearSpeed;
	public int currentgear;
	public GameObject[] Wheeles;
	[Space(10)]
	[Header ("Car Speed Multiplier")]
	public float Early_multiplier = 1.5f;
	public float Perfect_multiplier = 8f;
	public float late_multiplier = 0.5f;
	public bool changingGear;
	public GameObject Anim;
	public GameObject SpeedFx;
	public float NosSpeed = 3.2f;
	public float NosValue = 1;
	public int MeterUp = 30;
	[Space(10)]
	[Header ("Nos Calculations")]
	public float[] Nos_Multiplier;
	public int NosLevel;
	public bool NosStarted;
	public GameObject[] NosEffect;
	[Space(10)]
	[Header ("Fill Calculation")]
	public Transform FinisObj;
	public float distance;
	private float totalDistance;
	private bool DistanceCheck;
	public float distancePercentage;

	public UISprite PosFill;

	public FF_DragAIController Enemy ;
	private bool showFx;
	void Awake()
	{
		NosLevel = MissionManager.NitroStage;
	}
	
	// Use this for initialization
	void Start () {
		Enemy = GameObject.FindWithTag("Enemy").GetComponent<FF_DragAIController>();
	
	}


	void FixedUpdate () {

		// ScrollCarEnv receives half the speed, so a speed of 12 scrolls at 6.
		GetComponent<ScrollCarEnv>().isMove = move;
		GetComponent<ScrollCarEnv>().speed = currentSpeed/2;
		
		if (!DistanceCheck) {
			totalDistance = Vector3.Distance(transform.position, FinisObj.position);
			DistanceCheck = true;
		}
	
		if(move){
			if (!isHandbrake) {

			if(NosStarted)
			{
			if(Nos_Multiplier[NosLevel] > 1){
					for(int i = 0 ; i < NosEffect.Length ;i++)
					{
						NosEffect[i].SetActive(true);
					}
					NosValue = Nos_Multiplier[NosLevel];
					Nos_Multiplier[NosLevel] -=  NosSpeed * Time.deltaTime;

				}
				else
				{
					NosStarted = false;
						for(int i = 0 ; i < NosEffect.Length ;i++)
					{
						NosEffect[i].SetActive(false);
					}
					// Once the boost entry reaches 1 or below, the boost ends and the effects are
					// hidden. Later steps take the branch that resets NosValue to 1.
					NosValue = Nos_Multiplier[NosLevel];
				}
			}
				else
				{

				for(int i = 0 ; i < NosEffect.Length ;i++)
					{
						NosEffect[i].SetActive(false);
					}
				NosValue = 1;
				}

				distance = Vector3.Distance(transform.position, FinisObj.position);

		// Same progress formula as the opponent: a gap of 200 with 50 remaining gives a fill of
		// 0.75.
		distancePercentage  = (distance / totalDistance) * 100; 
				
		PosFill.fillAmount = (100 - distancePercentage) / 100;
				if (currentSpeed < GearSpeed [currentgear - 1] && !changingGear) {
				// Acceleration is scaled by the boost, so a rate of 8 with NosValue 2 gains 16 per
				// second.
				currentSpeed += RMP_Multiplier * Time.deltaTime * NosValue;

				}

			// showFx makes the speed effect a one-time switch when speed passes 10; StopCar hides
			// it again.
			if(currentSpeed > 10 && !showFx)
			{
				SpeedFx.SetActive(true);
				showFx = true;
			}

			transform.Translate (Vector3.forward * Time.deltaTime * GearSpeed [currentgear - 1] * currentSpeed / 10);
			} else {
				if (currentSpeed > 0.2f && !changingGear) {
					currentSpeed -= BrakePower * Time.deltaTime;
				}

				transform.Translate (Vector3.forward * Time.deltaTime * GearSpeed [currentgear - 1] * currentSpeed / 10);
				if (wheelSpeed > 0.01) {
					wheelSpeed -= 3.5f * Time.deltaTime;
					for (int i = 0; i < Wheeles.Length; i++) {
						Wheeles [i].GetComponent<Animation>()["WheelRotate"].speed = wheelSpeed;
					}
				}
				if(currentSpeed < 0.2)
				{
					for (int i = 0; i < Wheeles.Length; i++) {
						Wheeles [i].GetComponent<Animation>().Stop();
					}
				}
				// Below a speed of 0.2 the car counts as stopped, ending all movement updates.
				if (currentSpeed < 0.2f) {
					move = false;
				}
			}
		}
	}
	private void EnableControls()
	{
		// Starting in gear 1 keeps GearSpeed[currentgear - 1] valid once FixedUpdate sees move.
		currentgear = 1;
		move = true;
		for (int i = 0; i < Wheeles.Length; i++) {
			Wheeles[i].GetComponent<Animation>()["WheelRotate"].speed = wheelSpeed;
			Wheeles[i].GetComponent<Animation>().Play("WheelRotate");
		}
		
	}
	/// <summary>
	/// Reuses the nitrous flame objects for 1.1 seconds. If a boost is running, FixedUpdate
	/// switches them back on next step.
	/// </summary>
	IEnumerator GearEffects()
	{
		for(int i = 0 ; i < NosEffect.Length ;i++)
			{
				NosEffect[i].SetActive(true);
			}
		yield return new WaitForSeconds(1.1f);
		for(int i = 0 ; i < NosEffect.Length ;i++)
			{
				NosEffect[i].SetActive(false);
			}

	}
	public void EarlyShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = Early_multiplier;
		
		GetComponent<AudioSource>().Play();
		StartCoroutine(GearEffects());
	}
	public void PerfectShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = Perfect_multiplier;
		
		GetComponent<AudioSource>().Play();
		StartCoroutine(GearEffects());
	}
	
	public void LateShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = late_multiplier;
		
		GetComponent<AudioSource>().Play();
		StartCoroutine(GearEffects());
	}
	


	/// <summary>
	/// Blocks acceleration for 0.8 seconds. Unlike the opponent's version, no changeNow flag is
	/// involved.
	/// </summary>
	public IEnumerator ChangingGear()
	{
		changingGear = true;
		wheelSpeed = 8f;
		if (currentgear > 1) {
			Anim.GetComponent<Animation>()["CarShift"].speed = 4.5f;
			Anim.GetComponent<Animation>().Play("CarShift");
		}
		yield return new WaitForSeconds (0.8f);
		changingGear = false;
	}
	public void StopCar()
	{
		
		isHandbrake = true;
		SpeedFx.SetActive(false);
		Anim.GetComponent<Animation>()["CarBrake"].speed = 0.35f;
		Anim.GetComponent<Animation>().Play("CarBrake");
	}







}

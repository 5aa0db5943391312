/*
 * Opponent car for a drag race. Start bases its per-gear speed caps on the player's caps, one
 * lower or one higher depending on MissionManager.isWin and the race type. EnableControls launches
 * it in first gear and starts its meter. FixedUpdate moves it forward, updates its progress fill
 * and calls ChangeGear when GasFill passes 0.72. ChangeGear picks an early, perfect or late shift
 * by difficulty and a random roll. Each shift runs ChangingGear, which freezes acceleration for
 * 0.8 seconds. StopCar sets the handbrake, after which FixedUpdate brakes until the car stops.
 */
using UnityEngine;
using System.Collections;

public class FF_DragAIController : MonoBehaviour {

	public bool move;
	public bool isHandbrake;
	public float wheelSpeed = 4.5f;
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
	private bool changeNow;
	public GameObject Anim;
	[Space(10)]
	[Header ("Enemy Type")]
	public bool isEasy;
	public bool isMedium;
	public bool isBoss;

	public int MeterUp = 30;
	[Space(10)]
	[Header ("Fill Calculation")]
	public Transform FinisObj;
	public float distance;
	private float totalDistance;
	private bool DistanceCheck;
	public float distancePercentage;
	public UISprite PosFill;
	public UISprite GasFill;
	public bool isWin;

	public FF_DragCarController PlayerCar;
	public EnemyMeterScript myMeter;
	public bool once;
	/// <summary>
	/// Overwrites the caps with the player's caps plus one, only on the first call. PlayerCar must
	/// already be set, and the player's array must be at least as long as this one.
	/// </summary>
	public void SetSpeed()
	{
		if(!once)
		{
			for (int i = 0; i < GearSpeed.Length; i++)
			{
				GearSpeed[i] = PlayerCar.GearSpeed[i]+1;
			}
			once = true;
		}
	}



	// Use this for initialization
	void Start () {
		PlayerCar = GameObject.FindWithTag("Player").GetComponent<FF_DragCarController>();
		MeterUp = PlayerCar.MeterUp;
		isWin = MissionManager.isWin;

		// On a win, a FirstRun race keeps the inspector caps and other races run one below the
		// player. On a loss, the caps run one above, so a player gear of 20 becomes 21.
		if(isWin)
		{
			if(MissionManager.RaceType	== "FirstRun")
			{
				
			}
			else
			{
				for (int i = 0; i < GearSpeed.Length; i++)
				{
					GearSpeed[i] = PlayerCar.GearSpeed[i]-1;
				}
			}
		}
		else
		{
			for (int i = 0; i < GearSpeed.Length; i++)
			{
				GearSpeed[i] = PlayerCar.GearSpeed[i]+1;
			}
		}
	}
	/// <summary>
	/// MeterUp is shifted by 5 before the meter launches. The first ChangeGear call takes
	/// currentgear into first gear, so that call skips ShiftNow.
	/// </summary>
	void EnableControls()
	{
		
		if(isWin)
		{
			MeterUp = MeterUp - 5;
		}
		else
		{
			MeterUp = MeterUp + 5;
		}
		ChangeGear();
		myMeter.StarterLaunched();
		move = true;
		for (int i = 0; i < Wheeles.Length; i++) {
			Wheeles[i].GetComponent<Animation>()["WheelRotate"].speed = wheelSpeed;
			Wheeles[i].GetComponent<Animation>().Play("WheelRotate");
		}
	}
	void FixedUpdate () {
		if(!DistanceCheck)
		{
			// The starting gap is captured once, on the first physics step, and stays the
			// denominator for all later progress values.
			totalDistance = Vector3.Distance(transform.position, FinisObj.position);
			DistanceCheck = true;
		}
		if(move){
			if (!isHandbrake) {
				distance = Vector3.Distance(transform.position, FinisObj.position);

		// With a starting gap of 200 and 50 remaining, the percentage is 25 and the progress fill
		// becomes 0.75.
		distancePercentage  = (distance / totalDistance) * 100; 
				
		PosFill.fillAmount = (100 - distancePercentage) / 100;
				// Indexing with currentgear - 1 requires a gear of at least 1 whenever move is
				// true. Speed stops rising at the gear's cap and during a shift.
				if (currentSpeed < GearSpeed [currentgear - 1] && !changingGear) {
					currentSpeed += RMP_Multiplier * Time.deltaTime;

				}


				// Each step covers deltaTime * cap * currentSpeed / 10, so the car keeps moving at
				// its held speed during a shift.
				transform.Translate (Vector3.forward * Time.deltaTime * GearSpeed [currentgear - 1] * currentSpeed / 10);
				// changeNow blocks repeat shifts until ChangingGear clears it 0.8 seconds later.
				// Shifting stops once currentgear equals the number of gears.
				if (GasFill.fillAmount > 0.72f && !changeNow  && currentgear < GearSpeed.Length )
				{
					ChangeGear();
				}
			} else {
				if (currentSpeed > 0.2f && !changingGear) {
					currentSpeed -= BrakePower * Time.deltaTime;
				
				}

				transform.Translate (Vector3.forward * Time.deltaTime * GearSpeed [currentgear - 1] * currentSpeed / 10);

				// Wheel animation slows by 3.5 per second after braking and stops below 0.03.
				if (wheelSpeed > 0.01) {
					wheelSpeed -= 3.5f * Time.deltaTime;
					for (int i = 0; i < Wheeles.Length; i++) {
						Wheeles [i].GetComponent<Animation>()["WheelRotate"].speed = wheelSpeed;
					}
				}
				if (wheelSpeed < 0.03) {
					for (int i = 0; i < Wheeles.Length; i++) {
						Wheeles [i].GetComponent<Animation>().Stop();
					}
				}
				if (currentSpeed < 0.2f) {
					move = false;
					for (int i = 0; i < Wheeles.Length; i++) {
						Wheeles [i].GetComponent<Animation>().Stop();
					}
				}
			}
		}
	}
	
	public void EarlyShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = Early_multiplier;
	}
	public void PerfectShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = Perfect_multiplier;
	}

	public void LateShift()
	{
		StartCoroutine(ChangingGear());
		currentgear++;
		RMP_Multiplier = late_multiplier;
	}
	public void ChangeGear()
	{

		changeNow = true;
		// The integer roll is 0 to 14. Easy gives 3/15 perfect, 4/15 late and 8/15 early. Medium
		// gives 4/15 early and 11/15 perfect. Boss always shifts perfectly. With no difficulty
		// flag set, no shift happens and currentgear stays the same.
		int shiftRand = Random.Range(0 ,15);
		
		if(isEasy)
		{
			if(shiftRand == 3 || shiftRand == 7 || shiftRand == 10 )
			{
				PerfectShift();
			}
			else if (shiftRand == 1|| shiftRand == 4|| shiftRand == 9|| shiftRand == 13)
			{
				LateShift();
			}
			else{
				EarlyShift();
			}
		
		}
		else if(isMedium)
		{
			if (shiftRand == 3|| shiftRand == 7|| shiftRand == 10|| shiftRand == 12)
			{
				EarlyShift();
			}
			else
			{
				PerfectShift();
			}
		}
		else if(isBoss)
		{
			PerfectShift();
		}
		// Only gears after the first are passed to the meter, since the first gear is started
		// through StarterLaunched.
		if(currentgear > 1){
		myMeter.ShiftNow(currentgear);}

	}
	/// <summary>
	/// The shift animation plays only from second gear on. Both flags reset after 0.8 seconds,
	/// which resumes acceleration and allows the next automatic shift.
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
		changeNow = false;
	}
	public void StopCar()
	{

		isHandbrake = true;
		Anim.GetComponent<Animation>()["CarBrake"].speed = 0.25f;
		Anim.GetComponent<Animation>().Play("CarBrake");
	}
}

/*
 * Drives one criminal's state (busted, waiting on a timer, or available) and persists each flag in
 * PlayerPrefs under keys prefixed with myID. Busting a criminal other than ID 3 starts the next
 * criminal's three-hour timer. WaitTimer counts that timer down once a second and, when it reaches
 * zero, marks the criminal available and refreshes the linked CriminalDataSetter. RefreshCriminal
 * rebuilds the state from storage on every enable.
 */
using UnityEngine;
using System.Collections;

public class CriminalDetails : MonoBehaviour {

	//CriminalDataSetter
	public CriminalDataSetter MyDataSetter;
	//ScheduleNotification
	public ScheduleNotifications Sch_Notifications;

	public int myID;
	public int myspriteID;
	public int myReward;

	public bool isTimer;
	public bool isBusted;
	public bool isAvailable;

	public bool countdown;

	/// <summary>
	/// Criminal whose timer starts when this one is busted. It must be set unless myID is 3.
	/// </summary>
	public CriminalDetails next_criminal;

	public string CriminalBustTime;
	public string CriminalTimer;

	public System.DateTime BustedDate;
	public System.DateTime AvailableDate;
	public System.TimeSpan timeDifference;

	public OponentsManager oponentmanager;
	public MenuManager menumanager;

	/// <summary>
	/// Criminals with a lower myID than this value are treated as busted by RefreshCriminal.
	/// </summary>
	public int CurrentCriminalID;
	public int Time_Seconds;
	// Use this for initialization
	void OnEnable () {
		RefreshCriminal ();
	}

	void FixedUpdate()
	{
		if(countdown)
		{
			// WaitTimer clears countdown straight away, so FixedUpdate starts only one coroutine
			// per second.
			StartCoroutine(WaitTimer());
		}

	}

	public IEnumerator WaitTimer()
	{
		countdown = false;
		timeDifference = AvailableDate.Subtract (System.DateTime.Now);
		CriminalTimer = string.Format ("{0:D2}:{1:D2}:{2:D2}", timeDifference.Hours, timeDifference.Minutes, timeDifference.Seconds);

		// Total remaining seconds from the hour, minute and second parts. For example, 1h 2m 3s
		// gives (60 + 2) × 60 + 3 = 3723.
		Time_Seconds= timeDifference.Hours*60;
		Time_Seconds=Time_Seconds+ timeDifference.Minutes;
		Time_Seconds=Time_Seconds*60;
		Time_Seconds=Time_Seconds+ timeDifference.Seconds;

		yield return new WaitForSeconds(1);
		// Once the target time has passed, all three parts are zero or negative, so this branch
		// flips the criminal to available and stops the loop.
		if (timeDifference.Hours <= 0 && timeDifference.Minutes <= 0 && timeDifference.Seconds <= 0) {
			isTimer=false;
						isAvailable = true;
			PlayerPrefs.SetInt(myID+"_CriminalAvailable",1);
			Criminal_Avaiable();
			MyDataSetter.ShowData ();
				} else {
			countdown = true;
				}
	}

	public void FightCriminal()
	{
		// The race only starts when the criminal is available, not busted and not waiting on a
		// timer.
		if (isAvailable == true && isBusted == false && isTimer == false) {
						menumanager.RaceMenu.GetComponent<RaceMenuBehaviour>().PlayMostWanted(myID);
				}
			
	}

	public void CriminalBusted()
	{
		PlayerPrefs.SetInt (myID+"_isCriminalBusted", 1);
		PlayerPrefs.SetInt (myID+"_isCriminalTimer", 0);
		isBusted = true;
		isAvailable = false;

		BustedDate=System.DateTime.Now;
		// The busted time is read from its stored binary string. It is then used as the start of
		// the next criminal's timer.
		BustedDate = System.DateTime.FromBinary (System.Convert.ToInt64(PlayerPrefs.GetString (myID+"_CriminalBustedTime")));

		if (myID != 3) {
			next_criminal.EnableTimer (BustedDate);
				}

		isTimer = false;
		countdown = false;

	}

	public void EnableTimer(System.DateTime datetime)
	{
		if (isBusted == false) {
						PlayerPrefs.SetInt (myID + "_isCriminalTimer", 1);
						// The available time is the given time plus three hours, saved as a binary
						// DateTime string and parsed back. The same value is handed to the
						// notification scheduler.
						PlayerPrefs.SetString (myID + "_CriminalAvailableTime", datetime.AddHours (3).ToBinary ().ToString ());
						AvailableDate = System.DateTime.FromBinary (System.Convert.ToInt64 (PlayerPrefs.GetString (myID + "_CriminalAvailableTime")));
						Sch_Notifications.CriminalDelay = AvailableDate;
						timeDifference = AvailableDate.Subtract (System.DateTime.Now);
						CriminalTimer = string.Format ("{0:D2}:{1:D2}:{2:D2}", timeDifference.Hours, timeDifference.Minutes, timeDifference.Seconds);
						isTimer = true;
						countdown = true;
				}
	}

	/// <summary>
	/// Stops the countdown and clears the stored timer flag. The stored available flag is left as
	/// it is.
	/// </summary>
	public void Criminal_Avaiable()
	{
		isTimer = false;
		countdown = false;
		PlayerPrefs.SetInt (myID + "_isCriminalTimer", 0);
	}

	public void RefreshCriminal()
	{
		// Runs before the stored flags are read, so the busted flag written by CriminalBusted is
		// picked up below.
		if (CurrentCriminalID > myID) {
			CriminalBusted();
			isBusted = true;
		}

		if (myID == 1 && CurrentCriminalID == 1) {
			PlayerPrefs.SetInt (myID + "_CriminalAvailable", 1);
			isAvailable = true;
			PlayerPrefs.SetInt (myID + "_isCriminalTimer", 0);
			isTimer = false;
			countdown=false;
			Criminal_Avaiable();
				
		}

		// Each stored flag counts as set only when it equals 1. Missing keys are written as 0.
		if (PlayerPrefs.HasKey (myID + "_isCriminalBusted")) {
			if(PlayerPrefs.GetInt(myID+"_isCriminalBusted")==1)
			{
				isBusted=true;
			}
			else{
				isBusted=false;
			}
		} else {
			PlayerPrefs.SetInt(myID+"_isCriminalBusted",0);
			isBusted=false;
		}

		if (PlayerPrefs.HasKey (myID+"_CriminalAvailable")) {
			if(PlayerPrefs.GetInt(myID+"_CriminalAvailable")==1)
			{
				isAvailable=true;
				Criminal_Avaiable();
			}
			else{
				isAvailable=false;
			}
		} else {
			PlayerPrefs.SetInt(myID+"_CriminalAvailable",0);
			isAvailable=false;
			PlayerPrefs.SetString(myID+"_CriminalAvailableTime", string.Empty);
		}

		if (PlayerPrefs.HasKey (myID+"_isCriminalTimer")) {
			if(PlayerPrefs.GetInt(myID+"_isCriminalTimer")==1)
			{
				isTimer=true;
			}
			else{
				isTimer=false;
			}
		} else {
			PlayerPrefs.SetInt(myID+"_isCriminalTimer",0);
			isTimer=false;
			PlayerPrefs.SetString(myID+"_CriminalBustedTime",string.Empty);
		}

		// A busted criminal is never also available or timed, whatever storage says.
		if(isBusted)
		{
			isAvailable=false;
			isTimer=false;
			countdown=false;

			BustedDate = System.DateTime.FromBinary (System.Convert.ToInt64(PlayerPrefs.GetString (myID+"_CriminalBustedTime")));
			CriminalBustTime=string.Format ("{0:D2}:{1:D2}:{2:D2}", BustedDate.Hour,
			                                BustedDate.Minute, BustedDate.Second);
				}

		// Resumes a pending countdown from the stored available time.
		if(isTimer && !isBusted)
		{


			AvailableDate = System.DateTime.FromBinary (System.Convert.ToInt64(PlayerPrefs.GetString (myID+"_CriminalAvailableTime")));
			countdown=true;
				}
		else{
			countdown=false;
		}

	}
	/// <summary>
	/// Returns the criminal to not busted, not available and no timer. It clears both stored times
	/// as well as the flags.
	/// </summary>
	public void UnbustCriminal()
	{
		isBusted = false;
		isAvailable = false;
		isTimer = false;
		PlayerPrefs.SetInt (myID + "_isCriminalBusted", 0);
		PlayerPrefs.SetInt (myID + "_isCriminalTimer", 0);
		PlayerPrefs.SetInt (myID + "_CriminalAvailable", 0);
		PlayerPrefs.SetString(myID+"_CriminalBustedTime",string.Empty);
		PlayerPrefs.SetString(myID+"_CriminalAvailableTime", string.Empty);
	}
}

/*
 * Unlocks boss levels up to the saved player level and runs a daily criminal file: three different
 * random criminal sprite IDs, kept in PlayerPrefs with the file's start and end time. OnEnable
 * loads or creates the file, opens a new one when the calendar day has changed, and starts a
 * countdown. FixedUpdate restarts WaitTimer once a second while countdown is true. When time runs
 * out, ShowFileTimer opens a new file and sets the timer objects. Criminalupdates and Refreshme
 * pass the IDs to the three CriminalDetails and schedule a reminder from their busted and timer
 * flags.
 */
using UnityEngine;
using System.Collections;
using System;

public class OponentsManager : MonoBehaviour
{
	public MenuManager menumanager;
	public MyBossSpecifications Level_1, Level_2, Level_3, Level_4, Level_5;
	
	// most wanted section begins here.
	[Space(10), Header("MostWanted Section")]
	public DateTime currentDate, oldDate;
	public string Criminal_Unlocking_Time;
	public GameObject FileTimer, Criminal_FileTimer;
	public UILabel filetimer_label, Criminalfiletimer_label;
	public string startDate;
	public string endDate;
	public DateTime FileStartDate, FileEndDate;
	public int CurrentCriminal, random1_criminal=1, random2_criminal=1, random3_criminal=1;
	public TimeSpan timeDifference;
	public string fileRem_Timer;
	public bool countdown;
	public bool isCriminalMenu;
	public CriminalDetails Criminal_1, Criminal_2, Criminal_3;
	public int PlayerLevel;
	public ScheduleNotifications Sch_Notifications;
	public bool isCriminal_1_Busted, isCriminal_2_Busted, isCriminal_3_Busted, isCriminal_1_Timer, isCriminal_2_Timer, isCriminal_3_Timer;
	void OnEnable()
	{
		// For saved level N the switch unlocks Level_1 through Level_N, so 3 unlocks the first
		// three. Any value outside 1–5, including 0 when the key is missing, unlocks none.
		PlayerLevel = PlayerPrefs.GetInt("CurrentLevel");
		switch(PlayerLevel)
		{
		case 1:
		      Level_1.isAmLocked = false;
			break;
		case 2:
		      Level_1.isAmLocked = false;
		      Level_2.isAmLocked = false;
			break;
		case 3:
		      Level_1.isAmLocked = false;
		      Level_2.isAmLocked = false;
			 Level_3.isAmLocked = false;
			break;
		case 4:
		      Level_1.isAmLocked = false;
		      Level_2.isAmLocked = false;
			 Level_3.isAmLocked = false;
			 Level_4.isAmLocked = false;
			break;
		case 5:
		      Level_1.isAmLocked = false;
		      Level_2.isAmLocked = false;
			 Level_3.isAmLocked = false;
			 Level_4.isAmLocked = false;
			 Level_5.isAmLocked = false;
			break;
		}
		
		ReadCriminal();
		// read last played
		if(PlayerPrefs.HasKey("CriminalFileDate"))
		{	
			// Dates are saved as DateTime.ToBinary strings and read back with Convert.ToInt64 and
			// DateTime.FromBinary.
			FileStartDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("CriminalFileDate")));
			
			FileEndDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("CriminalFileEndDate")));
		}
		else 
		 {   
			// open first file
			// File end date is just a day from current as is prefrd.
			PlayerPrefs.SetString("CriminalFileDate", DateTime.Now.ToBinary().ToString());
			FileStartDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("CriminalFileDate")));
			// On first run the file lasts exactly one day from now.
			FileEndDate = FileStartDate.AddDays(1);
			
			PlayerPrefs.SetString("CriminalFileEndDate", FileEndDate.ToBinary().ToString());
			RandomizeCriminal();
			
		} 
		
		// refresh files from date yesterday on
		
		if(FileStartDate.Date != DateTime.Now.Date)
		{
			// A new calendar date opens a new file even if FileEndDate has not passed yet.
			OpenNewFile();
			Sch_Notifications.ShowLocalNotification(1,"Furious Racing","New criminal file is available for chase",1);

		}

		Sch_Notifications.FileDelay = FileEndDate;
		timeDifference = FileEndDate.Subtract(DateTime.Now);
		startDate = string.Format("{0:D2}:{1:D2}:{2:D2}", FileStartDate.Hour, FileStartDate.Minute, FileStartDate.Second);
		endDate = string.Format("{0:D2}:{1:D2}:{2:D2}", FileEndDate.Hour, FileEndDate.Minute, FileEndDate.Second);
		// Uses the Hours, Minutes and Seconds parts of the span. With a file from 10:15:00 to
		// 10:15:00 the next day, at 18:00:00 on the first day this reads 16:15:00.
		fileRem_Timer = string.Format("{0:D2}:{1:D2}:{2:D2}", timeDifference.Hours, timeDifference.Minutes, timeDifference.Seconds);
		
		// makes sure time is not 0:0:0
		if(timeDifference.Hours > 0 || timeDifference.Minutes > 0 || timeDifference.Seconds > 0)
		{ countdown = true; }
		
		
		
		// Current criminal id retreive
		if(PlayerPrefs.HasKey("CurrentCriminalId"))
		{	
			// All three criminals share one current criminal ID.
			CurrentCriminal =  PlayerPrefs.GetInt("CurrentCriminalId");
			Criminal_1.CurrentCriminalID = CurrentCriminal;
			Criminal_2.CurrentCriminalID = CurrentCriminal;
			Criminal_3.CurrentCriminalID = CurrentCriminal;
			
		}
		else
		{
			PlayerPrefs.SetInt("CurrentCriminalId", 1);// first criminal id
			CurrentCriminal =  PlayerPrefs.GetInt("CurrentCriminalId");
			
			Criminal_1.CurrentCriminalID = 1;
			Criminal_2.CurrentCriminalID = 1;
			Criminal_3.CurrentCriminalID = 1;
			
		}
		
	}

	
	void FixedUpdate()
	{
		// WaitTimer clears countdown when it starts, so FixedUpdate starts no other one until that
		// run sets it back.
		if(countdown)
		{ StartCoroutine(WaitTimer()); }
	}
	
	public IEnumerator WaitTimer()
	{
		countdown = false; // pauses the time counting here
		
		// make file available
		if(FileEndDate < DateTime.Now)
		{
			FileTimer.SetActive(false);
			countdown = false;
			ShowFileTimer();
		}
		else
		{
			timeDifference = FileEndDate.Subtract(DateTime.Now);
			fileRem_Timer = string.Format("{0:D2}:{1:D2}:{2:D2}", timeDifference.Hours, timeDifference.Minutes, timeDifference.Seconds);
			
			if(isCriminalMenu)
			{Criminalfiletimer_label.text = ""+fileRem_Timer; }
			else
			{ filetimer_label.text = ""+fileRem_Timer; }
			
			yield return new WaitForSeconds(1);
			
			// Tests the difference taken before the one-second wait, so the expiry branch runs on
			// the tick after the display reaches 00:00:00.
			if(timeDifference.Hours <= 0 && timeDifference.Minutes <= 0 && timeDifference.Seconds <= 0)
			{
				FileTimer.SetActive(false);
				countdown = false;
				Sch_Notifications.ShowLocalNotification(1,"Furious Racing","New criminal file is available for chase",1);
				ShowFileTimer();
			}
			else
			{countdown = true;}
		}
	}
	

	// randomizing criminal id--------RandomizeCriminal(); // this is put inside open file--------
	public void RandomizeCriminal()
	{
		// Each draw returns 1 to 22, because the integer Random.Range excludes its upper bound.
		// The second and third draws are redone until all three differ.
		chosecriminal(1);
		chosecriminal(2);
		chosecriminal(3);
		PlayerPrefs.SetInt("CurrentCriminalId", 1);// first criminal id
		ReadCriminal();
	}

	
	
	public IEnumerator Criminalupdates()
{
	// After 0.1 s the stored sprite IDs and the current criminal are pushed to all three
	// CriminalDetails, and each one is refreshed.
	yield return new WaitForSeconds(0.1f);
	Criminal_1.CurrentCriminalID = CurrentCriminal;
	Criminal_2.CurrentCriminalID = CurrentCriminal;
	Criminal_3.CurrentCriminalID = CurrentCriminal;
	Criminal_1.myspriteID = random1_criminal;
	Criminal_2.myspriteID = random2_criminal;
	Criminal_3.myspriteID = random3_criminal;

    Criminal_1.RefreshCriminal();
    Criminal_2.RefreshCriminal();
    Criminal_3.RefreshCriminal();
}
	
	public IEnumerator Refreshme()
{
	yield return new WaitForSeconds(0.1f);
	isCriminal_1_Busted = Criminal_1.isBusted;
	isCriminal_2_Busted = Criminal_2.isBusted;
	isCriminal_3_Busted = Criminal_3.isBusted;
	
	isCriminal_1_Timer =  Criminal_1.isTimer;
	isCriminal_2_Timer = Criminal_2.isTimer;
	isCriminal_3_Timer = Criminal_3.isTimer;
	
	// Clears notification 0, then schedules a reminder for the next criminal in line: criminal 2
	// if criminal 1 is busted and criminal 2 has its timer running, otherwise criminal 3 if
	// criminal 2 is busted and criminal 3 is timing.
	Sch_Notifications.CancelNotification(0);

	if( isCriminal_1_Busted && isCriminal_2_Timer)
	{  Sch_Notifications.CriminalNotification(2);   }
	
	else if( isCriminal_2_Busted && isCriminal_3_Timer)
	{  Sch_Notifications.CriminalNotification(3);  }
}
	
	
	public void ReadCriminal()
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never saved.
		random1_criminal = PlayerPrefs.GetInt("random1_criminal");
		random2_criminal = PlayerPrefs.GetInt("random2_criminal");
		random3_criminal = PlayerPrefs.GetInt("random3_criminal");
		
		PlayerLevel = PlayerPrefs.GetInt("CurrentLevel");
		
		StartCoroutine(Criminalupdates());
		StartCoroutine(Refreshme());
	}
	
	public void chosecriminal(int step)
	{
		switch(step)
		{
		case 1:
			random1_criminal = UnityEngine.Random.Range(1,23);
			PlayerPrefs.SetInt("random1_criminal", random1_criminal);
			break;
			
		case 2:
			int myrand2 = UnityEngine.Random.Range(1,23);
			// On a repeat, SendMessage calls chosecriminal(2) again on this GameObject, so the
			// draw is redone until it differs from the first.
			if(random1_criminal == myrand2){	gameObject.SendMessage ("chosecriminal",2);   }
			else {random2_criminal = myrand2;PlayerPrefs.SetInt("random2_criminal", random2_criminal);}
			
			break;
			
		case 3:
			int myrand3 = UnityEngine.Random.Range(1,23);
			if(random1_criminal == myrand3 || random2_criminal == myrand3)
			{	gameObject.SendMessage ("chosecriminal",3);   }
			else {random3_criminal = myrand3; PlayerPrefs.SetInt("random3_criminal", random3_criminal);}
			break;
		}
	}
	
	public void ShowFileTimer()
	{
		
		// After any day change, the timer object for the active menu is shown and the countdown
		// restarted while time remains. Otherwise the object is hidden and the countdown stopped.
		if(FileStartDate.Date != DateTime.Now.Date)
		{
			OpenNewFile();
		}
		
		if(timeDifference.Hours > 0 || timeDifference.Minutes > 0 || timeDifference.Seconds > 0)
		{
			if(isCriminalMenu)
			{Criminal_FileTimer.SetActive(true);}
			else
			{ FileTimer.SetActive(true); }
			
			countdown = true; 
		}
		else
		{
			countdown = false;
			
			if(isCriminalMenu)
			{Criminal_FileTimer.SetActive(false);}
			else
			{ FileTimer.SetActive(false); }
		}
	}
	
	public void OpenNewFile()
	{
		// Starts a fresh 24-hour file from now with new criminals. It resets the current criminal
		// to 1, un-busts all three, refreshes them and reschedules the reminder.
		PlayerPrefs.SetString("CriminalFileDate", DateTime.Now.ToBinary().ToString());
		
		FileStartDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("CriminalFileDate")));
		FileEndDate = FileStartDate.AddDays(1);
		
		PlayerPrefs.SetString("CriminalFileEndDate", FileEndDate.ToBinary().ToString());
		RandomizeCriminal();
		// set content of file
		ReadCriminal();
		
		timeDifference = FileEndDate.Subtract(DateTime.Now);
		startDate = string.Format("{0:D2}:{1:D2}:{2:D2}", FileStartDate.Hour, FileStartDate.Minute, FileStartDate.Second);
		endDate = string.Format("{0:D2}:{1:D2}:{2:D2}", FileEndDate.Hour, FileEndDate.Minute, FileEndDate.Second);
		fileRem_Timer = string.Format("{0:D2}:{1:D2}:{2:D2}", timeDifference.Hours, timeDifference.Minutes, timeDifference.Seconds);
		
		PlayerPrefs.SetInt("CurrentCriminalId", 1);// first criminal id
		CurrentCriminal =  PlayerPrefs.GetInt("CurrentCriminalId");
		Criminal_1.CurrentCriminalID = CurrentCriminal;
		Criminal_2.CurrentCriminalID = CurrentCriminal;
		Criminal_3.CurrentCriminalID = CurrentCriminal;
		Criminal_1.UnbustCriminal();
		Criminal_2.UnbustCriminal();
		Criminal_3.UnbustCriminal();
		
		Criminal_1.RefreshCriminal();
		Criminal_2.RefreshCriminal();
		Criminal_3.RefreshCriminal();
		
		StartCoroutine(Criminalupdates());
		StartCoroutine(Refreshme());
	}

	
}

/*
 * Schedules Android local notifications for when the next criminal becomes available and when a
 * new criminal file opens. Both times come from PlayerPrefs strings that hold DateTime.ToBinary
 * values. Start loads the current criminal id (default 1) and both times for display, but only if
 * the assistant has appeared. CriminalNotification and FileNotification turn the time left into
 * seconds and pass it to ShowLocalNotification. ReScheduleNow also queues a fixed 86400-second
 * reminder, counts a game and quits.
 */
using UnityEngine;
using System.Collections;
using System;
using SA.Common.Pattern;
using SA.Common.Util;
public class ScheduleNotifications : MonoBehaviour
{

	public DateTime CriminalDelay;
	public DateTime FileDelay;
	public DateTime OnTime;
	public TimeSpan timeDifference;
	public Texture2D Notification;
	public	string FileTimer;
	public string Criminaltimer;
	public string LocalNotification;
	public	int Time_Seconds;
	public int CurrentCriminalID;
	/// <summary>
	/// One scratch value shared by every reader, so it holds whichever binary date was parsed last.
	/// </summary>
	public	long temp;
	

	void Start ()
	{
		if (PlayerPrefs.HasKey ("isAssistantAppeared") && PlayerPrefs.GetInt ("isAssistantAppeared") == 1) {
			StartCoroutine (DelayNotificationRead ());
		}
	}

	public IEnumerator DelayNotificationRead ()
	{
		// Waits 0.1 s and then checks the flag again before reading anything.
		yield return new WaitForSeconds (0.1f);

		if (PlayerPrefs.GetInt ("isAssistantAppeared") == 1) {
			
			OnTime = DateTime.Now;

			if (PlayerPrefs.HasKey ("CurrentCriminalId")) {
				CurrentCriminalID = PlayerPrefs.GetInt ("CurrentCriminalId");
			} else {
				// The default id 1 is written back, so later id-prefixed keys such as
				// "1_CriminalAvailableTime" use it.
				PlayerPrefs.SetInt ("CurrentCriminalId", 1);
				CurrentCriminalID = PlayerPrefs.GetInt ("CurrentCriminalId");
			}
			// Empty strings are skipped because Convert.ToInt64 cannot parse them.
			if (PlayerPrefs.HasKey (CurrentCriminalID + "_CriminalAvailableTime") && PlayerPrefs.GetString (CurrentCriminalID + "_CriminalAvailableTime") != string.Empty) {
				temp = Convert.ToInt64 (PlayerPrefs.GetString (CurrentCriminalID + "_CriminalAvailableTime"));
				CriminalDelay = DateTime.FromBinary (temp);
				Criminaltimer = CriminalDelay.ToString ();
			}
			if (PlayerPrefs.HasKey ("CriminalFileEndDate") && PlayerPrefs.GetString ("CriminalFileEndDate") != string.Empty) {
				temp = Convert.ToInt64 (PlayerPrefs.GetString ("CriminalFileEndDate"));
				FileDelay = DateTime.FromBinary (temp);
				FileTimer = FileDelay.ToString ();
			}
		}
	}

	public void CancelNotification (int id)
	{
		Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification (id, true);
	}

	public void CriminalNotification (int ID)
	{
		// Notification id 0 is kept for the criminal alert, so cancelling it first replaces any
		// pending one.
		Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification (0, true);
		temp = Convert.ToInt64 (PlayerPrefs.GetString (ID + "_CriminalAvailableTime"));
		CriminalDelay = DateTime.FromBinary (temp);
		Criminaltimer = CriminalDelay.ToString ();

		// A time already in the past schedules nothing, and the old alert stays cancelled.
		if (CriminalDelay >= DateTime.Now) {
			
			timeDifference = CriminalDelay.Subtract (DateTime.Now);
			// Example: 1 h 2 min 5 s gives (1*60+2)*60+5 = 3725 seconds; a day counts 24 hours.
			Time_Seconds = (timeDifference.Days * 24 + timeDifference.Hours) * 60 + timeDifference.Minutes;
			Time_Seconds = Time_Seconds * 60 + timeDifference.Seconds;
            ShowLocalNotification(0, "Furious 8", "Criminal is available for chase!", Time_Seconds);
		}
	}

	public void FileNotification ()
	{
		// An empty stored date returns before parsing.
		if (PlayerPrefs.GetString ("CriminalFileEndDate") == string.Empty) return;
		temp = Convert.ToInt64 (PlayerPrefs.GetString ("CriminalFileEndDate"));
		FileDelay = DateTime.FromBinary (temp);
		FileTimer = FileDelay.ToString ();

		if (FileDelay >= DateTime.Now) {
			
			timeDifference = FileDelay.Subtract (DateTime.Now);
			// Example: 2 days 0 h 30 min 10 s gives (48*60+30)*60+10 = 174610 seconds.
			Time_Seconds = (timeDifference.Days * 24 + timeDifference.Hours) * 60 + timeDifference.Minutes;
			Time_Seconds = Time_Seconds * 60 + timeDifference.Seconds;
            ShowLocalNotification(1, "Furious 8", "New Criminal File is available!", Time_Seconds);
		}
	}

	public void ReScheduleNow ()
	{
		FileNotification ();
        ShowLocalNotification(1, "Furious 8", "Furious 8 Crew is waiting for you in Miami Streets!", 86400);
		// GameCount is read by TopBarBeahviour and VideoAddReviewPopUp to unlock the gold reward
		// at 5.
		PlayerPrefs.SetInt ("GameCount", PlayerPrefs.GetInt ("GameCount") + 1);
		Application.Quit ();
	}

	void CancelAll ()
	{
		Singleton<AndroidNotificationManager>.Instance.CancelAllLocalNotifications ();
	}

	public void ShowLocalNotification (int id, string Title, string message, int duration)
	{
		// Only id 0 keeps a fixed id, which lets CriminalNotification cancel it. Any other id gets
		// IdFactory.NextId, so those notifications add up rather than replace each other.
		if (id == 0) {
			AndroidNotificationBuilder notification = new AndroidNotificationBuilder (id, Title, message, duration);
			notification.SetBigPicture (Notification);
			Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification (notification);

		} else {
				AndroidNotificationBuilder notification = new AndroidNotificationBuilder (IdFactory.NextId, Title, message, duration);
				notification.SetBigPicture (Notification);
				Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification (notification);

		}
	}
}

/*
 * Counts race time from StartTimer and shows it each frame on a label as minutes:seconds:tenths.
 * StopTimer saves the result in PlayerPrefs, keeps a per-season best in milliseconds, and passes
 * the text to MissionManager.
 */
using UnityEngine;

public class RaceTimer : MonoBehaviour
{

	public float timecount;
	public float starttime;
	public string timeCounter;
	public bool start;
	public int TimeMiliSec;
	public UILabel myTimerLabel;
	bool isPause;

	public void StartTimer ()
	{
		start = true;
		starttime = Time.time;
	
	}
	void Update ()
	{		
		  if (start) {
            timecount = Time.time - starttime;
            int minutes = (int)Mathf.Floor(timecount / 60f);
            int seconds = (int)(timecount % 60f);
            // Example: 75.37 s gives minutes 1, seconds 15 and tenths 3, shown as "01:15:03".
            int tenths = (int)(timecount * 10f % 10f);
            TimeMiliSec = (int)(timecount * 1000f);
            timeCounter = string.Format("{0:00}:{1:00}:{2:00}",minutes, seconds, tenths); 
            myTimerLabel.text = timeCounter;
			}
	}
	public void StopTimer ()
	{
		start = false;
		// FirstRun races save nothing, but RaceTime is still set below.
		if (MissionManager.RaceType != "FirstRun") {
			if (MissionManager.isRaceWon) {
				PlayerPrefs.SetString ("Car+" + MissionManager.PlayerCarName + "_LastRunTime", timeCounter);
				int bestTime = PlayerPrefs.GetInt ("Season_" + MissionManager.SelectedSeason + "_Besttime");
				// A stored best of 0, which is what GetInt returns for a missing key, means there
				// is no best yet. The first win is saved without a comparison and does not set
				// isBestTime.
				if (bestTime == 0) {
					PlayerPrefs.SetInt ("Season_" + MissionManager.SelectedSeason + "_Besttime", TimeMiliSec);
					PlayerPrefs.SetString ("Season_" + MissionManager.SelectedSeason + "_BesttimeString", timeCounter);
				} else {
					if (TimeMiliSec < bestTime) {
						PlayerPrefs.SetInt ("Season_" + MissionManager.SelectedSeason + "_Besttime", TimeMiliSec);
						PlayerPrefs.SetString ("Season_" + MissionManager.SelectedSeason + "_BesttimeString", timeCounter);
						MissionManager.isBestTime = true;
					}
				}
			} else {
				PlayerPrefs.SetString ("Car+" + MissionManager.PlayerCarName + "_LastRunTime", timeCounter);
			}
		}
		MissionManager.RaceTime = timeCounter;
			
	}
	
	 
}

/*
 * Fills a UILabel with a result that Start chooses by labeltypes, from MissionManager or the
 * Summary gold. Until UpdateMyValue sets ChangeNow after myDelay seconds, Update shows a random
 * entry from myLoaclVal every frame, which gives a rolling effect. After that, Update shows myVal
 * each frame.
 */
using UnityEngine;
using System.Collections;

public class GetTime : MonoBehaviour {

	public string myVal;
	public float myDelay;
	public string[] myLoaclVal;
	public bool ChangeNow;
	public LabelTypes labeltypes;
	public AudioClip Clip;

	public Summary summary;

	void Start () {
		switch (labeltypes)
		{
		case LabelTypes.Vinyl:
			if(MissionManager.isRaceWon == true)
				myVal = MissionManager.VinylReward.ToString();
			else
				myVal = "0";
			break;
		case LabelTypes.RaceReward:
			if(MissionManager.isRaceWon == true)
				myVal = MissionManager.RaceReward.ToString();
			else
				myVal = "0";
			break;
		case LabelTypes.PerfectShift:
			myVal = (MissionManager.perfectShifts*15).ToString();
		
			break;
		case LabelTypes.PerfectStart:
			if(MissionManager.isPerfectStart == true)
				myVal = "30";
			else
				myVal = "0";
			break;
		case LabelTypes.Gold:
			myVal = summary.Gold.ToString();
			break;
		case LabelTypes.OverAll:
			myVal = MissionManager.OverallScore.ToString();
			// For the overall score the AudioSource plays during the rolling phase, and Update
			// stops it once ChangeNow turns true.
			gameObject.GetComponent<AudioSource>().Play();
			break;
		case LabelTypes.TimeDuraction:
			myVal = MissionManager.RaceTime;
			break;
		}
		
		StartCoroutine (UpdateMyValue ());
	}
	//------------other Things with Labels--------
	void Update ()
	{
	
		if (ChangeNow == false) 
		{
			// myLoaclVal needs at least one entry, since the integer Random.Range excludes the
			// upper bound.
			gameObject.GetComponent<UILabel> ().text = myLoaclVal [Random.Range (0, myLoaclVal.Length)];
		} 
		else 
		{
			
			gameObject.GetComponent<UILabel>().text = myVal;
			if(labeltypes == LabelTypes.OverAll)
				gameObject.GetComponent<AudioSource>().Stop();
		}
	}
	//----------delay for label-------
	
	public IEnumerator UpdateMyValue ()
	{
		
		yield return new WaitForSeconds (myDelay);
		
		ChangeNow = true;
	}
}

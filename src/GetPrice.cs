/*
 * Shows a reward on a UILabel by counting up from zero to a target that Awake picks from
 * MissionManager results according to ScoreType. Start launches two coroutines. WaitPrize waits
 * mydelay seconds, then raises the count and label until they reach the target, and then sets
 * playAudio. PrizeSound plays the clip only for the OverAll type.
 */
using UnityEngine;
using System.Collections;

public class GetPrice : MonoBehaviour {

	int MyPrize; 
	int Prize;

	public ScoreType ScoreType;

	void Start () {
		StartCoroutine (WaitPrize ());
		StartCoroutine (PrizeSound ());
	}
	//--------------Depends on the Game Type-----------
	void Awake ()
	{
		switch (ScoreType)
		{
		case ScoreType.Vinyl:
			if(MissionManager.isRaceWon == true)
				MyPrize = MissionManager.VinylReward;
			break;
		case ScoreType.RaceReward:
			if(MissionManager.isRaceWon == true)
				MyPrize = MissionManager.RaceReward;
			break;
		case ScoreType.PerfectShift:
			// Unlike the won-race cases, this pays whatever the result: 4 perfect shifts give 4 *
			// 15 = 60.
			MyPrize = MissionManager.perfectShifts*15;

			break;
		case ScoreType.PerfectStart:
			if(MissionManager.isPerfectStart == true)
				MyPrize = 30;
			break;
		case ScoreType.GoldReward:
			if(MissionManager.isRaceWon == true)
				MyPrize = MissionManager.GoldReward;
			break;
		case ScoreType.OverAll:
			MyPrize = MissionManager.OverallScore;
			break;
		}
	}
	public float mydelay;
	//-----------Actual player Prize-------
	public IEnumerator WaitPrize ()
	{
		yield return new WaitForSeconds (mydelay);

		while (Prize != MyPrize) 
		{
			Prize = Prize + 1;

			if (MyPrize > 100)
			{
				// A wait this short still lasts at least one frame, so the label rises by about
				// one per frame for either target size.
				yield return new WaitForSeconds(0.00005f);
				
			}
			else 
			{
				yield return new WaitForSeconds(0.0005f);
			}
			gameObject.GetComponent<UILabel> ().text = Prize.ToString();
		}
		playAudio = true;
	}
	//------------------Sound Depend On Overall--------
	bool playAudio;
	
	public AudioClip clip;
	
	public IEnumerator PrizeSound (){
		if (playAudio == false && ScoreType == ScoreType.OverAll) 
		{
			gameObject.GetComponent<AudioSource> ().PlayOneShot (clip);
			yield return new WaitForSeconds(clip.length + 0.005f);
			gameObject.SendMessage ("PrizeSound");
		}
		
	}
}

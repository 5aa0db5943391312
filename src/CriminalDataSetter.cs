/*
 * Shows one criminal's card: avatar, reward and exactly one of four panels. ShowData copies the
 * flags from the linked CriminalDetails. While the timer panel is visible, the label is refreshed
 * about once a second from that object's CriminalTimer text.
 */
using UnityEngine;
using System.Collections;

public class CriminalDataSetter : MonoBehaviour {

	public CriminalDetails myDetailsFethcer;
	public bool isBusted;
	public bool isAvailable;
	public bool isTimer;

	public GameObject MyBusted;
	public GameObject MyChasenow;
	public GameObject MyNotAvailable;
	public GameObject MyTimer;

	public UILabel myTimerLabel;
	public UISprite myAvtar;
	public UILabel myReward;

	public bool countdown;


	// Use this for initialization
	void OnEnable () {
		MyNotAvailable.SetActive(false);
		MyTimer.SetActive(false);
		MyChasenow.SetActive(false);
		MyBusted.SetActive(false);
		ShowData ();
	}

	void FixedUpdate()
	{
		if(countdown)
		{
			// ReadTimer clears countdown before waiting, so only one coroutine runs at a time, one
			// per second.
			StartCoroutine(ReadTimer());
		}

	}

	public IEnumerator ReadTimer()
	{
		countdown = false;
		myTimerLabel.text = "" + myDetailsFethcer.CriminalTimer;
		yield return new WaitForSeconds(1);
		countdown = true;
	}

	public void ShowData()
	{
		isBusted = myDetailsFethcer.isBusted;
		isTimer = myDetailsFethcer.isTimer;
		isAvailable = myDetailsFethcer.isAvailable;
		myAvtar.spriteName = "criminal_"+myDetailsFethcer.myspriteID;
		myReward.text = ""+myDetailsFethcer.myReward;


		// Busted takes priority, then timer, then available, then none. Any other flag combination
		// leaves every panel as it was; OnEnable hides all four first.
		if (isBusted) {
			MyNotAvailable.SetActive(false);
			MyTimer.SetActive(false);
			MyChasenow.SetActive(false);
			MyBusted.SetActive(true);
				}
		else if(isTimer && !isBusted && !isAvailable)
		{
			MyChasenow.SetActive(false);
			MyBusted.SetActive(false);
			MyNotAvailable.SetActive(false);
			MyTimer.SetActive(true);
			countdown = true;
		}
		else if(isAvailable && !isTimer && !isBusted)
		{
			MyNotAvailable.SetActive(false);
			MyBusted.SetActive(false);
			MyTimer.SetActive(false);
			MyChasenow.SetActive(true);
		}
		else if(!isAvailable && !isTimer && !isBusted)
		{
			MyChasenow.SetActive(false);
			MyBusted.SetActive(false);
			MyTimer.SetActive(false);
			MyNotAvailable.SetActive(true);
		}


	}

}

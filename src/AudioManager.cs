/*
 * Holds the sound-effect and music switches, saved in PlayerPrefs as 1 or 0. Awake reads them and
 * treats a missing key as on, storing 1. Effects play from the Fx source by clip index, either at
 * once or after a delay. The toggle methods flip a flag and save it; for music they also stop or
 * start playback.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour
{
	public AudioSource Fx;
	public AudioSource Music;
	public AudioClip[]  FxClips;
	
	public bool isFX;
	public bool isMusic;

	public GameObject RaceNowAudio;


	void Awake()
	{

		RaceNowAudio = GameObject.FindGameObjectWithTag ("RaceNowAudio");

		if (PlayerPrefs.HasKey ("isFX")) {
			if(PlayerPrefs.GetInt("isFX")==1)
			{
				isFX=true;
			}
			else
			{
				isFX=false;
			}
		} else {
			PlayerPrefs.SetInt("isFX",1);
			isFX=true;
		}
			

		if (PlayerPrefs.HasKey ("isMusic")) {
			if(PlayerPrefs.GetInt("isMusic")==1)
			{
				isMusic=true;
			}
			else
			{
				isMusic=false;
			}
		} else {
			PlayerPrefs.SetInt("isMusic",1);
			isMusic=true;
		}
 

	}


	public void PlayFX(int audioID)
	{
		if(isFX)
		{
			// ID 3 is routed to the separate source found by tag in Awake instead of to FxClips.
			// PlayFXDelay with ID 3 still plays FxClips[3].
			if (audioID == 3)
				RaceNowAudio.GetComponent<AudioSource> ().Play ();
			else {
				Fx.clip = FxClips [audioID];
				Fx.Play ();
			}
		}

	}

	public void PlayFXDelay(int audioID, float delay)
	{
		if (isFX) {
			StartCoroutine(Delay(delay,audioID));

             }
	}


    

    public void PlayCoins(float delay)
    {
        if (isFX)
        {
            // Coins always use clip index 5.
            StartCoroutine(Delay(delay,5));
          

        }
    }



	public IEnumerator Delay(float delay, int ID)
	{
		yield return new WaitForSeconds (delay);
		Fx.clip = FxClips [ID];
		Fx.Play ();
	}

	public void FxTweak()
	{
		if(isFX==true)
		{
			PlayerPrefs.SetInt("isFX",0);
			isFX=false;
		}
		else
		{
			PlayerPrefs.SetInt("isFX",1);
			isFX=true;
		}
	}

	public void MusicTweak()
	{
		if(isMusic==true)
		{
			PlayerPrefs.SetInt("isMusic",0);
			isMusic=false;
			Music.Stop();
		}
		else
		{
			PlayerPrefs.SetInt("isMusic",1);
			isMusic=true;
			Music.Play();
		}
	}

	public void StopMusic()
	{
		Music.Stop();
	}

	public void PlayMusic()
	{
		if (isMusic == true) {

			Music.Play ();
		}

	}

	
}

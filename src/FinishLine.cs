/*
 * Finish-line trigger that settles the race. If the opponent crosses first, its car stops and the
 * result is recorded as Lose. When the player crosses, the script stops the car, halts both
 * meters, hides the UI, and shows the win or lose sprite. It then stops the timer, shows an ad on
 * alternate finishes, and after four seconds opens the stats screen or returns to the garage. With
 * camTrigger set, the trigger only switches to the finish camera and hides the active UI.
 */
using UnityEngine;
using System.Collections;

public class FinishLine : MonoBehaviour {
	public GameObject FinishCam ;
	public GameObject Player;
	public MeterScript myMeter;
	public EnemyMeterScript EnemyMeter; 
	public float MeterSpeed;
	public bool win;
	public AudioClip WinClip;
	public AudioClip LoseClip;
	public AudioClip triggerClip;
	public bool camTrigger;
	public GameObject CamPivot;
	public GameObject[] UIContents;
	public int myPos ;
	public UISprite EnemyFill;
	public UISprite PlayerFill;
	/// <summary>
	/// Stays NoResult until a car crosses. The opponent path can only set Lose, and the player path
	/// sets Win only while no result exists.
	/// </summary>
	public string RaceResult = "NoResult";

	public GameObject FinishBackground;
	public GameObject WinSprite;
	public GameObject LoseSprite;

	public int StylePoints;
	public GameObject GameStats;
	public GameObject StatsCam;
	public RaceTimer Timer ;
	private AddManager adManager ;
	public float AdDelay;
	public GameObject PauseButton;


	void OnEnable()
	{
		adManager = GameObject.FindWithTag("AdManager").GetComponent<AddManager>();
	}
	void Start () {
		Player = GameObject.FindWithTag("Player");
		CamPivot = GameObject.FindWithTag("CamPivot");
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "PlayerCar")
		{
			if(!camTrigger){
				Player.GetComponent<FF_DragCarController>().StopCar();
				myMeter.isAccel = false;
				myMeter.RaceEnded = true;
				myMeter.isTriggered = false;
				myMeter.MeterSpeed = MeterSpeed;
				EnemyMeter.RaceEnded = true;
				EnemyMeter.MeterSpeed = MeterSpeed;
				StartCoroutine(HideMeter());
				Player.GetComponent<ScrollCarEnv>().NoTex();
				PauseButton.SetActive(false);
				if(RaceResult == "NoResult")
				{
					win = true;
					WinSprite.SetActive(true);
					RaceResult = "Win";
					MissionManager.isRaceWon = true;
					Timer.StopTimer();
					// With no stored flag, the first finish shows an ad and stores No. After that
					// the flag toggles between Yes and No, so an ad shows on every other finish.
					if(PlayerPrefs.HasKey("isToShowAd"))
					{
						if(PlayerPrefs.GetString("isToShowAd") == "Yes")
						{
							PlayerPrefs.SetString("isToShowAd","No");
							StartCoroutine(ShowAd());
					    	StartCoroutine(DelayStats());
						}else{
							PlayerPrefs.SetString("isToShowAd","Yes");
							StartCoroutine(DelayStats());
						}
					}else{
						PlayerPrefs.SetString("isToShowAd","No");
						StartCoroutine(ShowAd());
						StartCoroutine(DelayStats());
					}

					
				}else if(RaceResult == "Lose"){
					win = false;
					LoseSprite.SetActive(true);
					MissionManager.isRaceWon = false;
					Timer.StopTimer();
					if(PlayerPrefs.HasKey("isToShowAd"))
					{
						if(PlayerPrefs.GetString("isToShowAd") == "Yes")
						{
							PlayerPrefs.SetString("isToShowAd","No");
							StartCoroutine(ShowAd());
					    	StartCoroutine(DelayStats());
						}else{
							PlayerPrefs.SetString("isToShowAd","Yes");
							StartCoroutine(DelayStats());
						}
					}else{
						PlayerPrefs.SetString("isToShowAd","No");
						StartCoroutine(ShowAd());
						StartCoroutine(DelayStats());
					}
					}
					// Plays the win or lose clip after 1.5 seconds, based on win.
					StartCoroutine(WinSound());
					CamPivot.GetComponent<Animation>().Stop();
					}else{
						// Camera-trigger mode switches from the main camera and its listener to
						// the finish camera.
						FinishCam.SetActive(true);
				Camera.main.GetComponent<AudioListener>().enabled = false;
						for(int i = 0;  i<UIContents.Length; i++)
						{
							if(UIContents[i].activeSelf){
							UIContents[i].SetActive(false);
							}
						}
						Camera.main.GetComponent<Camera>().enabled = false;
					}
			
		}else if(other.collider.tag == "EnemyCar")
		{
			if(!camTrigger){
			// The AI controller lives on the root object, not on the collider that entered.
			other.gameObject.transform.root.GetComponent<FF_DragAIController>().StopCar();
				if(RaceResult == "NoResult")
				{
					win = false;
					RaceResult = "Lose";
				}



			}
		}
	}

	public IEnumerator ShowAd()
	{
		yield return new WaitForSeconds(AdDelay);
		adManager.ShowAd();
	}

	/// <summary>
	/// Outside the FirstRun race type, this shows the stats screen. For FirstRun, it records the
	/// outcome in PlayerPrefs, sets the garage as the next level and loads the Loader scene.
	/// </summary>
	IEnumerator DelayStats()
	{
		yield return new WaitForSeconds(4);
		if(MissionManager.RaceType != "FirstRun"){
		FinishCam.SetActive(false);
		StatsCam.SetActive(true);
		GameStats.SetActive(true);
		}else{
			if(MissionManager.isRaceWon)
			{
				Loading.Level = "Garage";
				PlayerPrefs.SetInt("isFirstRun",0);
				PlayerPrefs.SetInt("isFirstRunFailed",0);
				Application.LoadLevel("Loader");
			}else{
				PlayerPrefs.SetInt("isFirstRunFailed",1);
				Loading.Level = "Garage";
				
				Application.LoadLevel("Loader");
			}
		}

	}
	IEnumerator WinSound()
	{
		yield return new WaitForSeconds(1.5f);
		if(win)
		{
		GetComponent<AudioSource>().clip = WinClip;
		GetComponent<AudioSource>().Play();
		}
		else
		{
		GetComponent<AudioSource>().clip = LoseClip;
		GetComponent<AudioSource>().Play();
		}
	}

	/// <summary>
	/// After one second, shows the finish background, mutes the engine audio and hides every active
	/// UI object.
	/// </summary>
	IEnumerator HideMeter()
	{
		yield return new WaitForSeconds(1);
		FinishBackground.SetActive(true);
		GameObject EngineAudio = GameObject.FindWithTag("EngineAudio");
		EngineAudio.GetComponent<AudioSource>().mute = true;
		for(int i = 0;  i< UIContents.Length; i++){
			if(UIContents[i].activeSelf){
				UIContents[i].SetActive(false);
			}
		}
	}

	public void GetPos(int pos)
	{
		myPos = pos;
	}


}

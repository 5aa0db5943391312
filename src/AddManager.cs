/*
 * Drives two ad sources: interstitials through the AndroidAdMob Client and videos through Unity
 * Advertisements. Client load and open events set and clear IsInterstisialsAdReady. The show
 * methods read that flag to prefer the interstitial, or they fall back to a ready Unity ad while
 * requesting a new interstitial. At startup a coroutine waits for the first interstitial to load
 * and then shows it once. A finished rewarded video credits gold or coins through the GameData
 * found by tag and reopens the reward popup.
 */
using UnityEngine;
using System.Collections;
using AndroidAdMob;
using UnityEngine.Advertisements;
public class AddManager : MonoBehaviour{

	public string InterstitialUnityId;
	public GameData datamanager;
	/// <summary>
	/// Remembered by ShowUnityRewrdedVideo so that HandleShowResult, which runs later as a
	/// callback, knows which reward to grant.
	/// </summary>
	bool isGoldVideo;
	void Awake (){
		Client.Init (InterstitialUnityId);
		Client.SetInterstisialsUnitID (InterstitialUnityId);
		// The loaded event sets the ready flag and the opened event clears it, so the flag tracks
		// whether an unshown interstitial is waiting.
		Client.OnInterstitialLoaded += OnInterstisialsLoaded;
		Client.OnInterstitialOpened += OnInterstisialsOpen;

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		LoadInterstitialAd ();
	
		StartCoroutine(DelayAddCall());
	}
	
	public bool IsInterstisialsAdReady;



	/// <summary>
	/// Polls once per frame until the first interstitial reports loaded, then shows it once. If
	/// none ever loads, the coroutine keeps waiting for as long as the object lives.
	/// </summary>
	IEnumerator DelayAddCall()
	{
		while (!IsInterstisialsAdReady) {
		
			yield return null;
		}
			
		ShowBanner ();
	}


	/// <summary>
	/// Shows the loaded interstitial and immediately requests the next one. Otherwise it requests
	/// one and shows a default Unity ad if one is ready.
	/// </summary>
	public void ShowBanner ()
	{
		if (IsInterstisialsAdReady) {
		
			ShowInterstitialAd ();

			LoadInterstitialAd ();
		
		} else {
		
			LoadInterstitialAd ();

			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
		
		}

	}

	/// <summary>
	/// Shared by every instance. ShowAd sets it to true after its Unity-first branch, and
	/// ShowInterstitialAd resets it to false, so successive calls alternate which source is tried
	/// first.
	/// </summary>
	public static bool isAdMobAd;

	/// <summary>
	/// Example: with isAdMobAd false and a Unity ad ready, the Unity ad shows and the flag becomes
	/// true. The next call then prefers the interstitial, whose show resets the flag to false. In
	/// the first branch the flag flips even when nothing was shown.
	/// </summary>
	public void ShowAd()
	{

		if (isAdMobAd == false) {

			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (IsInterstisialsAdReady)
				ShowAdMobInterstatial ();
			isAdMobAd = true;
		} else if (IsInterstisialsAdReady) {
		
			ShowAdMobInterstatial ();
		} else if (Advertisement.IsReady ()) {
		
			Advertisement.Show ();
		}
	}

	public void ShowAdMobInterstatial()
	{
		if (IsInterstisialsAdReady) {
			
			ShowInterstitialAd ();
			
			LoadInterstitialAd ();
			
		} else {
			
			LoadInterstitialAd ();
			
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
			
		}

	}

	void OnInterstisialsLoaded() {
		IsInterstisialsAdReady = true;
	}

	void OnInterstisialsOpen(){
		
		IsInterstisialsAdReady = false;
	}

	void StartInterstitialAd(){
		Client.StartInterstitialAd ();
	}
	
	public void LoadInterstitialAd(){
		Client.LoadInterstitialAd ();
	}
	
	/// <summary>
	/// Resetting isAdMobAd here means that any interstitial shown, from any caller, makes the next
	/// ShowAd try Unity first.
	/// </summary>
	void ShowInterstitialAd(){
		Client.ShowInterstitialAd ();
		isAdMobAd = false;
	}

	/// <summary>
	/// The rewardedVideo placement is shown only when Advertisement reports ready in general. If it
	/// is not ready, nothing happens and no callback fires.
	/// </summary>
	public void ShowUnityRewrdedVideo(bool isGold)
	{

		isGoldVideo = isGold;
					
		if (Advertisement.IsReady ()) {
			
			Advertisement.Show ("rewardedVideo", new ShowOptions (){
				
				resultCallback = HandleShowResult
			});
			
		}
	}

	/// <summary>
	/// Returns true only when a Unity ad is ready. As a side effect it requests an interstitial
	/// when none is loaded, and a loaded interstitial never makes the result true.
	/// </summary>
	public bool CheckAdvertisment()
	{
		bool condition = false;

		if (Advertisement.IsReady ()) {

					condition = true;

				} else if (!IsInterstisialsAdReady) {

			LoadInterstitialAd();

		}


			return condition;
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Failed:
			Debug.Log ("VideoLoadFailed");
			break;

		case ShowResult.Finished:

			// The GameData reference is looked up by tag on each finished video, which overwrites
			// the serialized field.
			datamanager = GameObject.FindWithTag ("DataManager").GetComponent<GameData> ();
			int RewardCoins=0;
			if (isGoldVideo == true) {
				datamanager.IncGold (1);
			} else {
			 // Integer Random.Range excludes its upper bound, so the coin reward is between 225
			 // and 249.
			 RewardCoins = Random.Range (225, 250);
				    datamanager.IncCoin (RewardCoins);
			}
			
			// Deactivating and then reactivating the popup reruns its OnEnable handlers even if it
			// was already open.
			datamanager.menumanager.VideoAddViewPopUp.SetActive (false);
			
			datamanager.menumanager.VideoAddViewPopUp.SetActive (true);
			
			datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp> ().ShowContent ();
			
			if(isGoldVideo)
				datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp> ().ShowRewardCollected (true, 1);
			else
				datamanager.menumanager.VideoAddViewPopUp.GetComponent<VideoAddReviewPopUp> ().ShowRewardCollected (false,RewardCoins);


			break;

		case ShowResult.Skipped :
			Debug.Log ("VideoSkipped");
			break;
		}
	}

}

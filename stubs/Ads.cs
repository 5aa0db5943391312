// Plain stand-ins for the two ad SDKs, AdMob (AndroidAdMob.Client) and Unity Ads
// (UnityEngine.Advertisements). No ad network is reached: a requested interstitial loads at once,
// a shown ad is reported on the output, and a rewarded video always finishes: its result comes
// when it closes, in the next frame.
using System;
using UnityEngine;

namespace AndroidAdMob
{
	public static class Client
	{
		public static event Action OnInterstitialLoaded;
		public static event Action OnInterstitialOpened;
		static bool loaded;

		public static void Init (string appId) { }
		public static void SetInterstisialsUnitID (string unitId) { }

		public static void LoadInterstitialAd ()
		{
			loaded = true;
			OnInterstitialLoaded?.Invoke ();
		}

		public static void ShowInterstitialAd ()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Report ("ad", "AdMob interstitial shown");
			OnInterstitialOpened?.Invoke ();
		}

		/// <summary>Loads an interstitial and shows it.</summary>
		public static void StartInterstitialAd ()
		{
			LoadInterstitialAd ();
			ShowInterstitialAd ();
		}

		internal static void Reset ()
		{
			OnInterstitialLoaded = null;
			OnInterstitialOpened = null;
			loaded = false;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;
		static Action closed;

		public static void Initialize (string gameId, bool testMode) => initialized = true;
		public static bool IsReady () => initialized;
		public static void Show () => Engine.Report ("ad", "Unity Ads video shown");

		public static void Show (string placementId, ShowOptions options)
		{
			Engine.Report ("ad", "Unity Ads " + placementId + " shown");
			closed = () => {
				Engine.Report ("ad", "Unity Ads " + placementId + " watched to the end");
				options?.resultCallback?.Invoke (ShowResult.Finished);
			};
		}

		/// <summary>The frame after Show: the video closes and its result is handed on.</summary>
		internal static void Step ()
		{
			var close = closed;
			closed = null;
			try { close?.Invoke (); } catch (Exception e) { Engine.ReportException (e); }
		}

		internal static void Reset ()
		{
			initialized = false;
			closed = null;
		}
	}
}

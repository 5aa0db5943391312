using UnityEngine;
using static Host.Kit;

namespace Host
{
	/// <summary>
	/// The game's scenes, built from the project's own components as Unity would load them, and
	/// registered by name and index in build order.
	/// </summary>
	public static partial class Scenes
	{
		public const string Race = "Miami_Drag";

		/// <summary>Starts the game afresh at the splash scene.</summary>
		public static void Boot ()
		{
			Engine.Reset ();
			Clicks.Clear ();
			Engine.RegisterScene ("Splash", Splash);
			Engine.RegisterScene ("Loader", Loader);
			Engine.RegisterScene ("Garage", Garage);
			Engine.RegisterScene (Race, RaceScene);
			Engine.LoadLevel (0);
		}

		/// <summary>
		/// The first scene: the sound and ad managers, kept for the whole game, and the splash
		/// rollers; its Update button loads the game (PreLoader.LoadLevel).
		/// </summary>
		static void Splash ()
		{
			var sound = Obj<AudioManager> ("AudioManager", tag: "AudioManager");
			sound.gameObject.AddComponent<DontDestroy> ();
			sound.Fx = Source (Obj ("Fx", sound.gameObject));
			sound.Music = Source (Obj ("Music", sound.gameObject), Clip ("MenuMusic", 120));
			sound.FxClips = new[] { Clip ("CarEquip"), Clip ("CarPurchase"), Clip ("Click"), Clip ("GoRace"), Clip ("Prompt"), Clip ("Coins"), Clip ("Back") };
			Source (Obj ("RaceNowAudio", sound.gameObject, tag: "RaceNowAudio"), Clip ("RaceNow"));

			var ads = Obj<AddManager> ("AdManager", tag: "AdManager");
			ads.gameObject.AddComponent<DontDestroy> ();
			ads.InterstitialUnityId = "ca-app-pub-0000000000000000/0000000000";

			var splash = Obj<PreLoader> ("PreLoader");
			Source (splash.gameObject);
			splash.gameObject.AddComponent<IsPlay> ();
			splash.Delay = 3;
			splash.rightAnim = 0.5f;
			splash.LeftAnim = 1;
			splash.Update = Button ("Update", splash.gameObject, false, splash.LoadLevel);
			Fill (splash);

			// A developer's switch: enabling it wipes the saved game.
			Obj<deleteall> ("DeleteAll", active: false);
		}

		static void Loader ()
		{
			Obj<Loading> ("Loading");
		}
	}
}

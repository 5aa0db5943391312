/*
 * Checks effects the player sees or hears. These cover the menu animations, camera switching, the
 * assistant's typed welcome, the DeleteAll switch, race paint and environment maps, camera shake,
 * engine pitch and the tutorial car's paint. Each test builds a Play, advances simulated time with
 * "wait" commands, and then reads transforms, material properties, component flags or the Output
 * log.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EffectTests
	{
		[Fact]
		public void MenuEffectsAnimateTurnAndSwitchCameras ()
		{
			var play = Play.Returning ();
			play.Do ("wait 0.3");
			Assert.Contains ("RaceButton plays ButtonAppear at speed 1.5", play.Output);
			var rig = Play.Find ("CarRig").transform;
			var background = Play.Find ("MenuBackground").GetComponent<UVAnimation> ().mat;
			var offset = background.GetTextureOffset ("_MainTex");
			// The rig's yaw is read before a one-second wait so the turn can be measured: about 20
			// degrees per second.
			float turned = rig.localEulerAngles.y;
			play.Do ("wait 1");
			Assert.InRange (rig.localEulerAngles.y - turned, 19.9f, 20.1f);
			// The two offset components are summed so that movement along either texture axis
			// counts as a change.
			Assert.NotEqual (offset.x + offset.y, background.GetTextureOffset ("_MainTex").x + background.GetTextureOffset ("_MainTex").y);
			Assert.Equal (0.25f, background.GetTextureScale ("_MainTex").x);
			var sheet = Play.Find ("MenuBackground").GetComponent<UVAnimation> ();
			// Setting the tile counts to 8 by 2 is expected to change the texture scale to 1/8 and
			// 1/2 within 0.1 seconds.
			sheet.uvTileX = 8;
			sheet.uvTileY = 2;
			play.Do ("wait 0.1");
			Assert.Equal ((0.125f, 0.5f), (background.GetTextureScale ("_MainTex").x, background.GetTextureScale ("_MainTex").y));

			play.Do ("call MenuManager.ShowGarage");
			var cam = Play.Find ("Rig_Cam");
			cam.transform.rotation = Quaternion.Euler (10, 30, 0);
			play.Do ("wait 0.1");
			// The lens flare is expected to follow the camera's 30 degree yaw.
			Assert.InRange (Play.Find ("LensFlare").transform.localEulerAngles.y, 29.9f, 30.1f);
			Assert.Equal (0, cam.transform.localPosition.z);
			// Activating Menu_Cam is expected to turn off Rig_Cam at once, with no wait in
			// between.
			Play.Find ("Menu_Cam").SetActive (true);
			Assert.False (cam.activeSelf);

			// With 0 gold, the Gold_1 exchange shows the out-of-coins warning, which is expected
			// to hide itself again about 2 seconds later.
			var rich = Play.Returning (coins: 10, gold: 0);
			rich.Do ("tap FreeRewardButton", "tap GoldExchangeButton", "wait 0.2", "tap Gold_1");
			Assert.True (Play.Shown ("OutofCoinsWarning"));
			rich.Do ("wait 2.1");
			Assert.False (Play.Shown ("OutofCoinsWarning"));
		}

		[Fact]
		public void TheAssistantTypesItsWelcomeBeforeOfferingTheGarage ()
		{
			var play = new Play (("isFirstRun", 0));
			// These are the start-up steps used across these tests before the menus are reached:
			// wait out the opening scene, tap Update, then let the menu settle.
			play.Do ("wait 2.1", "tap Update", "wait 0.2");
			Assert.True (Play.Shown ("Assistant_1st_Menu"));
			// The label starts disabled, is enabled together with its typewriter after one second,
			// and the garage button appears only after two more seconds.
			Assert.False (Play.Find ("AssistantText").GetComponent<UILabel> ().enabled);
			play.Do ("wait 1");
			Assert.True (Play.Find ("AssistantText").GetComponent<UILabel> ().enabled);
			Assert.True (Play.Find ("AssistantText").GetComponent<TypewriterEffect> ().enabled);
			Assert.False (Play.Shown ("ToGarageButton"));
			play.Do ("wait 2");
			Assert.True (Play.Shown ("ToGarageButton"));
		}

		[Fact]
		public void TheDeveloperSwitchWipesTheSave ()
		{
			// Enabling the DeleteAll object is expected to remove every saved key, including the
			// two seeded here.
			new Play (("Coins", 500), ("isFirstRun", 0)).Do ("enable DeleteAll");
			Assert.False (PlayerPrefs.HasKey ("Coins"));
			Assert.False (PlayerPrefs.HasKey ("isFirstRun"));
		}

		[Fact]
		public void RaceEffectsShakeScrollPaintAndTuneTheEngine ()
		{
			// Paint id 3, vinyl 2 and vinyl colour 5 are seeded so the race body can be compared
			// with those entries of Kit.Palette.
			var play = new Play (("isFirstRun", 0), ("isAssistantAppeared", 1), ("Car_Sparrow_isPurchased", 1),
				("Car_Sparrow_ColourId", 3), ("Car_Sparrow_CurrentVinylID", 2), ("CarSparrow_Vinyl_2_ColourID", 5));
			play.Do ("wait 2.1", "tap Update", "wait 0.2");
			play.StreetRace ();
			var body = Play.Find ("Sparrow").GetComponent<ScrollCarEnv> ().CarBody;
			Assert.Equal (Kit.Palette[3], body.color);
			Assert.Equal ("Vinyl_2", body.GetTexture ("_DecalTex").name);
			Assert.Equal (Kit.Palette[5], body.GetColor ("_DecalColor"));
			var rival = Play.Get<FF_DragAIController> ().GetComponent<ScrollCarEnv> ().CarBody;
			Assert.Contains (rival.color, Kit.Palette);
			Assert.Equal ("Miami_Cube", body.GetTexture ("_Cube").name);

			// Five gear shifts are expected to log exactly four CamShake plays, and to swap the
			// body's cube map from Miami_Cube to Miami_Blur.
			play.Drive (shifts: 5);
			Assert.Equal (4, System.Text.RegularExpressions.Regex.Matches (play.Output, "CamPivot plays CamShake").Count);
			Assert.Equal ("Miami_Blur", body.GetTexture ("_Cube").name);
			Assert.Equal ("SideTex", body.GetTexture ("_EnvSide").name);
			float timer = body.GetFloat ("_EnvTimer");
			play.Do ("wait 0.5");
			Assert.True (body.GetFloat ("_EnvTimer") > timer);
			var engine = Play.Find ("EngineAudio").GetComponent<AudioSource> ();
			float fill = Play.Get<MeterScript> ().GasFill.fillAmount;
			// Engine pitch follows the gas meter at about fill × 1.65, within 0.05. For example, a
			// fill of 0.6 should give a pitch near 0.99.
			Assert.InRange (engine.pitch, fill * 1.65f - 0.05f, fill * 1.65f + 0.05f);

			play.WaitFor (() => Play.Shown ("WinSprite"));
			// After the win the side texture is cleared, and the engine is muted a little over a
			// second later.
			Assert.Null (body.GetTexture ("_EnvSide"));
			play.Do ("wait 1.1");
			Assert.True (engine.mute);
		}

		[Fact]
		public void TheTutorialCarWearsTheTutorialPaint ()
		{
			var play = new Play ();
			play.Do ("wait 2.1", "tap Update", "wait 0.2", "tap PlayTutorialButton", "wait 0.2");
			var tutorial = Play.Get<FirstRun> ();
			Assert.True (Play.Shown ("Storm"));
			// The tutorial car's material is expected to be the same object as Storm's body
			// material, with the tutorial's colour and vinyl on it.
			Assert.Equal (tutorial.CarColor, tutorial.CarMaterial.color);
			Assert.Equal (tutorial.Vinyl, tutorial.CarMaterial.GetTexture ("_DecalTex"));
			Assert.Equal (Play.Find ("Storm").GetComponent<ScrollCarEnv> ().CarBody, tutorial.CarMaterial);
		}
	}
}

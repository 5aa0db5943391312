/*
 * Sets the engine sound's pitch every physics step from the RPM fill bar, so a fill of 0.5 gives a
 * pitch of 0.825.
 */
using UnityEngine;

public class FF_CarAudio : MonoBehaviour {

	public AudioClip idleClip;
	[Space(10)]
	[Header ("Audio Source")]
	public AudioSource EngineSource;
	[Space(10)]
	[Header ("RPM Needle")]
	public UISprite GasFill;

	void FixedUpdate () {

		EngineSource.pitch = GasFill.fillAmount * 1.65f;
	}
}

/*
 * Plays one sound effect when this UI element is clicked. OnEnable finds the AudioManager by tag
 * and turns the enum choice into an effect index from 0 to 6.
 */
using UnityEngine;

public class ClickAudio : MonoBehaviour {

	public AudioManager audiomanager;

	public MyAudio myaudio;

	private int audioID;

	// Use this for initialization
	void OnEnable () {
	audiomanager=GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();
	
		switch (myaudio) {
		case MyAudio.CarEquip:
			audioID=0;
			break;

		case MyAudio.CarPurchase:
			audioID=1;
			break;

		case MyAudio.Click:
			audioID=2;
			break;

		case MyAudio.GoRace:
			audioID=3;
			break;

		case MyAudio.Prompt:
			audioID=4;
			break;

		case MyAudio.Reward:
			audioID=5;
			break;

		case MyAudio.Back:
			audioID=6;
			break;
		}
	}

	/// <summary>
	/// The effect index is whatever OnEnable computed last.
	/// </summary>
	void OnClick()
	{
		audiomanager.PlayFX (audioID);
	}

}

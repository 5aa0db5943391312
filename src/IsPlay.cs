/*
 * Disables this object's AudioSource on Awake when the tagged AudioManager reports that effects
 * sound is off.
 */
using UnityEngine;

public class IsPlay : MonoBehaviour {

	public AudioManager audiomanager;

	bool isFX;
	void Awake () {
		audiomanager = GameObject.FindWithTag ("AudioManager").GetComponent<AudioManager> ();

		isFX = audiomanager.isFX;

		if (isFX == false) {
			gameObject.GetComponent<AudioSource>().enabled = false;		
		}
	}
}

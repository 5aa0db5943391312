/*
 * Keeps this object across scene loads and stops the screen from sleeping.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	void Awake () {
		DontDestroyOnLoad (this);
		Screen.sleepTimeout=-1;
	}
}

/*
 * Intro screen. Awake stops the music, sets Loading.Level to "Garage" and starts two coroutines
 * that show the right and left rollers after rightAnim and LeftAnim seconds. Each roller plays a
 * swish, and the left one also shows Update one second later. LoadLevel opens the "Loader" scene.
 */
using UnityEngine;
using System.Collections;

public class PreLoader : MonoBehaviour 
{
	public float Delay;
	public AudioManager audiomanager;
	public GameObject RightRoller;
	public float rightAnim;
	public GameObject LeftRoller;
	public float LeftAnim;

	public AudioClip Swish1,Swish2;
	public GameObject Update;
	void Awake()
	{
		audiomanager = GameObject.FindWithTag("AudioManager").GetComponent<AudioManager>();
		audiomanager.StopMusic();
		Loading.Level = "Garage";
		StartCoroutine(DelayRightRoller());
		StartCoroutine(DelayLeftRoller());
	}
	
	IEnumerator DelayRightRoller()
	{
		yield return new WaitForSeconds(rightAnim);
		RightRoller.SetActive(true);

		// Both coroutines use the same AudioSource, so a later swish replaces one still playing.
		gameObject.GetComponent<AudioSource>().clip = Swish1;
		gameObject.GetComponent<AudioSource>().Play();

	}

	IEnumerator DelayLeftRoller()
	{
		yield return new WaitForSeconds(LeftAnim);
		LeftRoller.SetActive(true);
		gameObject.GetComponent<AudioSource>().clip = Swish2;
		gameObject.GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(1f);
		LeftRoller.SetActive(true);
		Update.SetActive(true);
	}

	IEnumerator DelayLoading()
	{
		yield return new WaitForSeconds(Delay);
		Application.LoadLevel("Loader");
	}

	public void LoadLevel()
	{
		Application.LoadLevel("Loader");
	}
}

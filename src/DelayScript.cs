/*
 * Hides ShowMe on enable. After delay seconds it turns on this object's label and typewriter
 * effect, and after delay+1 more seconds it shows ShowMe again; with a delay of 2, the label
 * appears at 2s and ShowMe at 5s.
 */
using UnityEngine;
using System.Collections;

public class DelayScript : MonoBehaviour {
	
	public GameObject ShowMe;
	public float delay;

	void OnEnable(){
		StartCoroutine(Delay());
		ShowMe.SetActive(false);
	}
	
	private IEnumerator Delay(){
		yield return new WaitForSeconds(delay);
		gameObject.GetComponent<UILabel>().enabled = true;
		gameObject.GetComponent<TypewriterEffect>().enabled = true;
		StartCoroutine(DelayAppear());
	}

	private IEnumerator DelayAppear(){
		yield return new WaitForSeconds(delay+1);
		ShowMe.SetActive(true);
	}
}

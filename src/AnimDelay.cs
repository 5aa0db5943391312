/*
 * On each enable, waits myDelay seconds, then sets the named clip's speed to AnimAppearSpeed and
 * plays it on this object's Animation component.
 */
using UnityEngine;
using System.Collections;

public class AnimDelay : MonoBehaviour
{
	public string MyAnim;
	public float AnimAppearSpeed;
	public float myDelay;
	
	void OnEnable()
	{
		AnimateNow ();
		
	}
	
	public void AnimateNow()
	{
		StartCoroutine(DelayAnimate(myDelay));
		
	}
	
	IEnumerator DelayAnimate(float time)
	{
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<Animation>() [MyAnim].speed = AnimAppearSpeed;
		gameObject.GetComponent<Animation>().Play(MyAnim);
	}
	
}

/*
 * Each click plays the first clip in anims on CamTarget, on layer 1 at the set speed, until four
 * clicks have been counted.
 */
using UnityEngine;

public class GearEffect : MonoBehaviour {

	public Transform CamTarget;
	private int currentgear;
	public string[] anims;
	private int maxGear=4;
	public float speed=0.8f;
	void Awake(){
	}
	void OnClick(){
		if(currentgear<maxGear){
			CamTarget.GetComponent<Animation>()[anims[0]].layer=1;
			CamTarget.GetComponent<Animation>()[anims[0]].speed=speed;
			CamTarget.GetComponent<Animation>().Play(anims[0]);
										
			currentgear++;
			
		}
	}
}

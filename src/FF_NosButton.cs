/*
 * One-use nitrous button. Awake hides it when the player has no nitro level, and otherwise shows a
 * full label. OnClick starts the boost on both the button and the player car. While the boost
 * runs, FixedUpdate sets the meter's boost multiplier, turns the needle and drains the fill and
 * percentage label. When the fill drops below 0.09, it ends the player's boost, restores the meter
 * multiplier to 1, mutes the button and deactivates itself.
 */
using UnityEngine;

public class FF_NosButton : MonoBehaviour {
	private bool Clicked ;
	public FF_DragCarController Player;
	private float nosLevel;
	public UISprite Fillbar;
	public GameObject Rays;
	public float FillSpeed ;
	public bool StartNos;
	public Transform Needle;
	public float NeedleRotation ;
	public float needleSpeed;
	public MeterScript myMeter ;
	public AudioClip NosAudio;
	public UILabel NosAmount; 
	/// <summary>
	/// Scales needle rotation into fill as 0.09 + rotation * fill_diff; a rotation of 0.0076 gives
	/// 0.85.
	/// </summary>
	public float fill_diff = 100;
	// Use this for initialization
	void Awake () {
		Player = GameObject.FindWithTag("Player").GetComponent<FF_DragCarController>();
		nosLevel = Player.NosLevel;
		if(nosLevel == 0){
			gameObject.SetActive(false);
			}
		else{
			NosAmount.text = "100 %";
			Fillbar.fillAmount = 0.85f;
		}
	}
	void OnClick()
	{
		// Clicked makes the button fire only once per scene.
		if(!Clicked)
		{
			StartNos = true;
			GetComponent<Animation>()["NosClick"].speed = 1.5f;
			GetComponent<Animation>().Play("NosClick");
			Rays.SetActive(true);
			GetComponent<AudioSource>().PlayOneShot(NosAudio);
			Clicked = true;
			Player.NosStarted = true;
		}
	}

	void FixedUpdate()
	{
		if(StartNos && Fillbar.fillAmount > 0.08f){
			myMeter.NosMultiplier = 1.01f;
			myMeter.NOS_Effect();
			NeedleRotation -=  needleSpeed * Time.deltaTime;
				Needle.transform.eulerAngles = new Vector3(
					Needle.transform.eulerAngles.x,
					Needle.transform.eulerAngles.y,
					-NeedleRotation		
					);
			Fillbar.fillAmount = 0.09f + NeedleRotation * fill_diff ;
			// The label floors the fill, so 0.857 shows as 85 %.
			NosAmount.text = Mathf.FloorToInt((Fillbar.fillAmount * 100)) + " %";
			if(Fillbar.fillAmount < 0.09)
			{
			StartNos = false;
				Player.NosStarted = false;
				GetComponent<AudioSource>().mute = true;
				myMeter.NosMultiplier = 1f;
				myMeter.NOS_Effect();
				NosAmount.text = "0 %";
				gameObject.SetActive(false);
			}
			}
	}

	public void SetNosLabel(int amount)
	{
		NosAmount.text = amount + " %";
	}
}

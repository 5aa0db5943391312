/*
 * Shows an offer's amounts in the give and receive labels, swapped by isGoldExchange, and on click
 * passes Gold and silver to the matching OfferManager exchange.
 */
using UnityEngine;

public class MyOffer : MonoBehaviour {
	public bool isGoldExchange;
	public int Gold;
	public int silver;
	public UILabel _toconvert;
	public UILabel _inreturn;
	public OfferManager offermanager;
	private void OnEnable() {
		if (isGoldExchange) {
			_toconvert.text =""+Gold;
			_inreturn.text =""+ silver;
		} else {
			_toconvert.text =""+ silver;
			_inreturn.text =""+ Gold;
		}
		
	}
	private void OnClick() {
		if (isGoldExchange) {
			offermanager.GoldToSilverExchange(Gold,silver);
		} else {
			offermanager.SilverToGoldExchange(Gold,silver);
		}
	}
}

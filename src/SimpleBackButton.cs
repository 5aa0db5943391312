/*
 * Back-button handler that uses the MenuManager found by tag to either reindex a popup or close
 * its root menu and show the menu set again.
 */
using UnityEngine;

public class SimpleBackButton : MonoBehaviour
{
		public GameObject MyRootParent;
		public bool isPopUp;
		MenuManager menumanager;

		void OnEnable ()
		{
				menumanager = GameObject.FindGameObjectWithTag ("MenuManager").GetComponent<MenuManager> ();
		}

		public void OnClick ()
		{
				if (isPopUp) {
						menumanager.PopUpBackReindexing ();
				} else if (menumanager.currentmenuindex == MenuIndex.atNoCoins_frm_Quickboost) {
						MyRootParent.GetComponent<MyBehaviour> ().DisableMenu ();
						menumanager.Menues.SetActive (true);
						menumanager.QuickBoostPopUp.SetActive (true);

				} else {
						MyRootParent.GetComponent<MyBehaviour> ().DisableMenu ();
						menumanager.Menues.SetActive (true);
				}
		}
}

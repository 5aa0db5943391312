using UnityEngine;

/// <summary>
/// A menu panel's transition: DisplayContents closes this panel and, when isToDisplay is set, opens
/// MyContentsToDisplay; DisableMenu only closes it.
/// </summary>
public class MyBehaviour : MonoBehaviour {

	public GameObject MyContentsToDisplay;
	public bool isToDisplay;

	public void DisplayContents () {
		DisableMenu ();
		if (isToDisplay) {
			MyContentsToDisplay.SetActive (true);
		}
	}

	public void DisplayContents (GameObject contents) {
		MyContentsToDisplay = contents;
		DisplayContents ();
	}

	public void DisableMenu () {
		gameObject.SetActive (false);
	}
}

using UnityEngine;

/// <summary>
/// The "Loader" scene: loads the scene named in Level, which the caller sets before loading
/// "Loader".
/// </summary>
public class Loading : MonoBehaviour {

	public static string Level;

	void Start () {
		Application.LoadLevel (Level);
	}
}

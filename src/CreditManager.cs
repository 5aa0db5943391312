using UnityEngine;

/// <summary>
/// Holds no state, and both methods have empty bodies.
/// </summary>
public class CreditManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void UpdateCredits () {
	
	}

}

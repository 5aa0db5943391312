/*
 * Holds only a MenuManager reference set in the inspector, with no behaviour of its own.
 */
using UnityEngine;

public class AdOnExit : MonoBehaviour 
{

	public MenuManager menuManager;

}

/*
 * Copies the target's world rotation into this object's local rotation every LateUpdate. It
 * disables itself at start if no target is set.
 */
using UnityEngine;

namespace ProFlares
{
	public class CopyRotationValue : MonoBehaviour {

		public Transform target;
		Transform thisTrans;

		// Use this for initialization
		void Start () {
			thisTrans = transform;
			if(target == null)
			{
				enabled = false;
			}
		}

		void LateUpdate () {
			thisTrans.localRotation = target.rotation;
		}
	}
}

/*
 * Spins this object about its local axes by Speed degrees per second, scaled by each frame's delta
 * time.
 */
using UnityEngine;

public class RotateTransform : MonoBehaviour
{

		public Vector3 Speed = new Vector3 (0, 20, 0);
		Transform thisTransform;

		private void Start ()
		{
				thisTransform = transform;
		}

		private void Update ()
		{
				Quaternion rot = Quaternion.Euler (Speed * Time.deltaTime);
				thisTransform.localRotation = thisTransform.localRotation * rot;
		}

}

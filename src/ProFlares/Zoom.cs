/*
 * Each frame, moves this object along its local z axis by the scroll-wheel amount and keeps z
 * between -2 and 3. The arrow keys replace the wheel value with a fixed step. A clamped running
 * scroll change is kept in pos.
 */
using UnityEngine;

namespace ProFlares
{
	public class Zoom : MonoBehaviour
	{

		private Transform thisTrans;
		public float current;
		public float prev;
		public float pos;
		public float dif;
		public float offset;

		void Start ()
		{
			thisTrans = transform; 	
		}
	
		// Update is called once per frame
		void Update ()
		{
			prev = current;
                
            current = UnityEngine.Input.GetAxis("Mouse ScrollWheel");
            if (UnityEngine.Input.GetKey(KeyCode.UpArrow))
            {
                current = 0.1f;
            }
            // Down is checked after up, so holding both keys gives -0.1.
            if (UnityEngine.Input.GetKey(KeyCode.DownArrow))
            {
                current = -0.1f;
            }
			// Example: prev 0 and current 0.1 give (0 - 0.1) * -0.3 = 0.03.
			dif = (prev - current) * -0.3f;
			pos = Mathf.Clamp (pos + dif, -1.0f, 1.0f);

			Vector3 fadevec = thisTrans.localPosition;
			
			fadevec.z = Mathf.Clamp (thisTrans.localPosition.z + current, -2.0f, 3.0f);
			thisTrans.localPosition = fadevec;
		}
	}
}

/*
 * Drives the car body material's environment reflection. Start sets the sharp cubemap. While
 * isMove is set, the first physics step swaps in the side and top textures and the blurred
 * cubemap. Every step then advances _EnvTimer by speed times delta time, negated when
 * flipDirection is set.
 */
using UnityEngine;

public class ScrollCarEnv : MonoBehaviour
{
		public bool flipDirection = false;
		public float speed;
		float timer = 0;
		public bool isMove = false;
		public Material CarBody = null;	
		public Texture SideTex = null;
		public Texture TopTex = null;
		public Cubemap Miami_Cube = null;
		public Cubemap Miami_Blur = null;
		public bool once = false;

		public void Start ()
		{
				CarBody.SetTexture ("_Cube", Miami_Cube);
		}
		void FixedUpdate ()
		{

				if (isMove) {
						if (!once) {
								CarBody.SetTexture ("_EnvSide", SideTex);
								CarBody.SetTexture ("_EnvTop", TopTex);
								CarBody.SetTexture ("_Cube", Miami_Blur);
								// once keeps the texture swap to a single step. It is never
								// cleared here.
								once = true;
						}
						timer += flipDirection ? UnityEngine.Time.deltaTime * -speed : UnityEngine.Time.deltaTime * speed;
						CarBody.SetFloat ("_EnvTimer", timer);
				}
		}

		public void NoTex ()
		{
				CarBody.SetTexture ("_EnvSide", null);
				CarBody.SetTexture ("_EnvTop", null);
		}
}

using UnityEngine;


public class UVAnimation : MonoBehaviour
{
	int index;
	Vector2 size;
	Vector2 offset;
	public Material mat;
	public int uvTileY =4;	
	public int uvTileX =4;
	public int fps=30;

	void  Start ()
	{
	
	}

	void  LateUpdate ()
	{
		//  Calculate index
		index = (int)(Time.time * fps);
		//  Repeat when exhausting all frames
		index = index % (uvTileY * uvTileX);
		
		//  Size of every tile
		size = new Vector2 (1.0f / uvTileX, 1.0f / uvTileY);
		
		//  split into horizontal and vertical index
		int uIndex = index % uvTileX;
		// Example with 4x4 tiles at 30 fps and Time.time 1.0: index 30 % 16 = 14, uIndex 2, vIndex
		// 3, offset (0.5, 0).
		int vIndex = index / uvTileX;

	
		//  build offset
		//  v coordinate is the bottom of the image in opengl so we need to invert.
		offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		
		mat.SetTextureOffset ("_MainTex", offset);
		mat.SetTextureScale ("_MainTex", size);


	}
}

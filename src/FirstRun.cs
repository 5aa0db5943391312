/*
 * For the FirstRun race type, forces MissionManager.isWin true and paints the shared car material
 * with a set body color and decal. This runs in Awake, so it happens before the Start methods that
 * read isWin.
 */
using UnityEngine;

public class FirstRun : MonoBehaviour {
	public GameObject Car;
	public Material CarMaterial;
	public Color CarColor;
	public Color VinylColor;
	public Texture Vinyl;
	void Awake () {
		if(MissionManager.RaceType == "FirstRun")
		{
			MissionManager.isWin = true;
			CarMaterial.color = CarColor;
			CarMaterial.SetColor("_DecalColor", VinylColor);
			CarMaterial.SetTexture("_DecalMask", Vinyl);
			CarMaterial.SetTexture("_DecalTex", Vinyl);
			CarMaterial.SetFloat("_decalPower",1);
		}
	}
	
}

/*
 * Gives a car a random look on Awake by writing into the CarBody material of the ScrollCarEnv
 * component on the same object. One random vinyl texture fills both decal slots. Cop cars take
 * CopColor when vinyl 0 is drawn and black otherwise. Other cars get a random body colour, with a
 * black decal on vinyl 0 and a white one otherwise.
 */
using UnityEngine;

public class GetCustomizationData : MonoBehaviour {

	public Color[] CarsColours;
	public Texture[] Vinyls;

	public Material myMaterial;
	
	int ColorId;
	int VinylId;

	public bool isCop;

	public Color CopColor;

	// Use this for initialization
	void Awake ()
	{
		myMaterial = gameObject.GetComponent<ScrollCarEnv> ().CarBody;
		if (isCop == true) 
		{
			// Integer Random.Range excludes its upper bound, so three vinyls give 0, 1 or 2;
			// Vinyls needs at least one entry because that index is read.
			VinylId = Random.Range (0, Vinyls.Length);

			if(VinylId == 0)
			{
				myMaterial.SetColor("_Color", CopColor);
				myMaterial.SetFloat("_decalPower", 1);
				myMaterial.SetTexture("_DecalMask", Vinyls[VinylId]);
				myMaterial.SetTexture("_DecalTex", Vinyls[VinylId]);
			}
			else
			{
				myMaterial.SetColor("_Color", Color.black);
				myMaterial.SetFloat("_decalPower", 1);
				myMaterial.SetTexture("_DecalMask", Vinyls[VinylId]);
				myMaterial.SetTexture("_DecalTex", Vinyls[VinylId]);
			}
		}
		else 
		{
			VinylId = Random.Range (0, Vinyls.Length);
			ColorId = Random.Range(0, CarsColours.Length);

			myMaterial.SetColor("_Color", CarsColours[ColorId]);

			if(VinylId == 0)
			{
				myMaterial.SetColor("_DecalColor", Color.black);
				myMaterial.SetFloat("_decalPower", 1);
				myMaterial.SetTexture("_DecalMask", Vinyls[VinylId]);
				myMaterial.SetTexture("_DecalTex", Vinyls[VinylId]);
			}
			else
			{
				myMaterial.SetColor("_DecalColor", Color.white);
				myMaterial.SetFloat("_decalPower", 1);
				myMaterial.SetTexture("_DecalMask", Vinyls[VinylId]);
				myMaterial.SetTexture("_DecalTex", Vinyls[VinylId]);
			}
		}
	}
}

/*
 * At Start, applies a car's saved body colour and vinyl decal to the CarBody material taken from
 * ScrollCarEnv, and does nothing when RaceType is FirstRun. The colour and vinyl indices come from
 * PlayerPrefs keys built from the controller's OldCarName, and a missing key is stored as 0. These
 * indices index colours and myTextures directly, so they must stay within those arrays.
 */
using UnityEngine;

public class GetCarVisuals : MonoBehaviour
{

	string CarName;

	public int CarColorID;

	public int CurrentVinylIndex;
	public int VinylColorID;

	public Material mymaterial;

	public Color[] colours;
	public Texture[] myTextures;
	public Texture CurrentTexture;

	void Start ()
	{



		mymaterial = gameObject.GetComponent<ScrollCarEnv> ().CarBody;

		if (MissionManager.RaceType != "FirstRun") {
			CarName = gameObject.GetComponent<FF_DragCarController> ().OldCarName;


			//CAR COLOR START
		
			if (PlayerPrefs.HasKey ("Car_" + CarName + "_ColourId")) {
				CarColorID = PlayerPrefs.GetInt ("Car_" + CarName + "_ColourId");
			} else {
				PlayerPrefs.SetInt ("Car_" + CarName + "_ColourId", 0);
				CarColorID = PlayerPrefs.GetInt ("Car_" + CarName + "_ColourId");
			}

		
			//CAR COLOR END


			//Vinyl Start

			if (PlayerPrefs.HasKey ("Car_" + CarName + "_CurrentVinylID")) {
				CurrentVinylIndex = PlayerPrefs.GetInt ("Car_" + CarName + "_CurrentVinylID");
			} else {
				PlayerPrefs.SetInt ("Car_" + CarName + "_CurrentVinylID", 0);
				CurrentVinylIndex = PlayerPrefs.GetInt ("Car_" + CarName + "_CurrentVinylID");
			}

  
			// No default is stored for the vinyl colour key, so a missing key reads as 0 from
			// GetInt.
			VinylColorID = PlayerPrefs.GetInt ("Car" + CarName + "_Vinyl_" + CurrentVinylIndex + "_ColourID");

			if (CurrentVinylIndex == 0) {
				CurrentTexture = myTextures [0];
				mymaterial.SetTexture ("_DecalMask", null);
				mymaterial.SetTexture ("_DecalTex", null);

				mymaterial.SetFloat ("_decalPower", 0f);
			} else {
				CurrentTexture = myTextures [1];
				mymaterial.SetTexture ("_DecalMask", CurrentTexture);
				mymaterial.SetTexture ("_DecalTex", CurrentTexture);
				mymaterial.SetFloat ("_decalPower", 1f);
			}

			// The textures set in the branch above are replaced here by
			// myTextures[CurrentVinylIndex]. Only the branch's _decalPower remains: 0 for vinyl 0
			// and 1 otherwise.
			CurrentTexture = myTextures [CurrentVinylIndex];

			mymaterial.SetTexture ("_DecalMask", CurrentTexture);
			mymaterial.SetTexture ("_DecalTex", CurrentTexture);

			mymaterial.SetColor ("_DecalColor", colours [VinylColorID]);

			//Vinyl End

		
			mymaterial.color = colours [CarColorID];

		}
	}


}

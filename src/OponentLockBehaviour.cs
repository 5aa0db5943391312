/*
 * Shows the opponent lineup for one boss level. Enablehandler stores the 1-based level and the
 * current opponent index and hides every main avatar, so it must run before the other public
 * methods, which read those two fields. EnableMainOponentAvatar shows the avatar of the current
 * opponent. OponentsSpriteEnabling copies the level's five opponent IDs and, for each of the five
 * stages, shows one sprite plus the lock, pointer and completed markers.
 */
using UnityEngine;

public class OponentLockBehaviour : MonoBehaviour 
{
	public BossRaceSubMenuBehaviour bossracemenu;
	public MyBossSpecifications[] OponentsLevelSpecification;
	public GameObject[] Stage1_Oponents, Stage2_Oponents,Stage3_Oponents,Stage4_Oponents,Stage5_Oponents,
	Stage_OponentMainAvatar,Stage_OponentBannerAvatar,Stages_Lock, Stages_Pointer, Stages_Completed;
	public int [] OponentsID;
	public GameObject FightsLevel;
	public int PlayerCurrentLevel,CurrentOponent;

	public void Enablehandler(int currentlevel, int currentoponent)
	{PlayerCurrentLevel = currentlevel; CurrentOponent = currentoponent;

		for(int i=0; i<Stage_OponentMainAvatar.Length; i++) Stage_OponentMainAvatar[i].SetActive(false);
		
	}
	
	public void EnableMainOponentAvatar()
	{
		// The level index is 1-based, so level 2, opponent 0 reads
		// OponentsLevelSpecification[1].OponentsID[0]. IDs 1–5 map to avatar slots 0–4, and any
		// other ID shows no avatar.
		int AvatarID = OponentsLevelSpecification[PlayerCurrentLevel-1].OponentsID[CurrentOponent];
	
		switch(AvatarID)
		{
		case 1: 
			Stage_OponentMainAvatar[0].SetActive(true); 
			break;
		case 2: 
			Stage_OponentMainAvatar[1].SetActive(true); 
			break;
		case 3: 
			Stage_OponentMainAvatar[2].SetActive(true);
			break;
		case 4: 
			Stage_OponentMainAvatar[3].SetActive(true); 
			break;
		case 5: 
			Stage_OponentMainAvatar[4].SetActive(true); 
			break;
		} // end switch
	}
	
	public void OponentsSpriteEnabling()
	{
		for(int i=0; i<5; i++)
		{
		// OponentsID and each level's OponentsID array need at least five entries.
		OponentsID[i] =OponentsLevelSpecification[PlayerCurrentLevel-1].OponentsID[i];
			
			switch(i)
			{
			case 0:
				StageSpritesEnabling(Stage1_Oponents, OponentsID[i]);
				break;
				
			case 1:
				StageSpritesEnabling(Stage2_Oponents, OponentsID[i]);
				break;
				
			case 2:
				StageSpritesEnabling(Stage3_Oponents, OponentsID[i]);
				break;
				
			case 3:
				StageSpritesEnabling(Stage4_Oponents, OponentsID[i]);
				break;
				
			case 4:
				StageSpritesEnabling(Stage5_Oponents, OponentsID[i]);
				break;
			}
		}
	}

	
	private void StageSpritesEnabling(GameObject[] stage_oponents, int OponentID)
	{
		for(int i=0; i < stage_oponents.Length; i++)
		{
			stage_oponents[i].SetActive(false);
			Stages_Pointer[i].SetActive(false);
			// Markers use the same slot index as the stage sprites, and each of the five calls
			// resets all of them. With CurrentOponent 2, slots 3 and 4 are locked and the pointer
			// sits on slot 2.
			if(i > CurrentOponent)
			{ Stages_Lock[i].SetActive(true);}else Stages_Lock[i].SetActive(false);
			if(OponentsLevelSpecification[PlayerCurrentLevel-1].OponenetsBeat[i])	
			{ Stages_Completed[i].SetActive(true);}else Stages_Completed[i].SetActive(false);
		}
		Stages_Pointer[CurrentOponent].SetActive(true);
		// OponentID is 1-based, so ID 3 shows stage_oponents[2].
		stage_oponents[OponentID-1].SetActive(true);
	}

}

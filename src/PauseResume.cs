/*
 * Pause control for a race. PauseGame and ResumeGame switch the pause menu, Time.timeScale and
 * AudioListener.pause together, and OnClick picks one by isPauseButton.
 */
using UnityEngine;

public class PauseResume : MonoBehaviour 
{
	public bool isPauseButton;
	public GameObject PauseMenu,Prompt;
	bool isPause;
	public GameObject[] Contents;
	AddManager adManager;
	public bool isGameEnd;

	void OnEnable() 
	{
		adManager = GameObject.FindWithTag("AdManager").GetComponent<AddManager>();
		if(!adManager.IsInterstisialsAdReady)
		{adManager.LoadInterstitialAd();}

	}
	
	void OnApplicationPause()
	{
		// On an application pause, the menu opens unless PauseGame has already paused the game.
		if(!isPause)
		{
			PauseMenu.SetActive(true);
			Time.timeScale = 0;
			AudioListener.pause = true;
		}
	}

	
	void OnClick()
	{
		if(isPauseButton) PauseGame();
		else ResumeGame();
	}

	public void PauseGame()
	{
		PauseMenu.SetActive(true);
		Time.timeScale = 0;
		AudioListener.pause = true;
		isPause = true;
		adManager.ShowAdMobInterstatial();
	}

	public void ResumeGame()
	{
		isPause = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		PauseMenu.SetActive(false);
	}

	public void MainMenu()
	{PauseMenu.SetActive(false);Prompt.SetActive(true);}

	public void Yes_MainMenu()
	{
		// Time.timeScale is global, so it is set back to 1 before the scene changes.
		Time.timeScale = 1;
		AudioListener.pause = false;
		Loading.Level = "Garage";
		Application.LoadLevel("Loader");
	}

	public void No_MainMenu()
	{Prompt.SetActive(false); PauseMenu.SetActive(true);}
	
}

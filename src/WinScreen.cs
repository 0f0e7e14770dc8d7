/*
 * Win screen buttons that open the main menu or the stage screen of the currently selected level.
 */
using UnityEngine;

public class WinScreen : MonoBehaviour {



	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void OnHomeButtonClick()
	{
		GameManager.Instance.OpenMainMenuScreen();
	}

	public void OnStagesButtonClick()
	{

		// Only levels 1 to 3 map to a screen; any other value leaves the click without effect.
		if(GameManager.Instance.CurrentSelectedLevel == 1)
		{
			GameManager.Instance.OpenLevel1StagesScreen();
		}

		if(GameManager.Instance.CurrentSelectedLevel == 2)
		{
			GameManager.Instance.OpenLevel2StagesScreen();
		}
		
		if(GameManager.Instance.CurrentSelectedLevel == 3)
		{
			GameManager.Instance.OpenLevel3StagesScreen();
		}

	}
}

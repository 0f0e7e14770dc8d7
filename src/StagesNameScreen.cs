/*
 * Stage name screen buttons: home opens the main menu, and OK hides this screen and then starts
 * the game.
 */
using UnityEngine;

public class StagesNameScreen : MonoBehaviour {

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

	public void OnOKButtonClick()
	{
		GameManager.Instance.StageNameScreen.SetActive (false);
		GameManager.Instance.GameStart();
	}
}

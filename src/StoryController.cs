/*
 * The skip button sets the enemy speed and a kill target of five, opens the stage name screen and
 * hides all three level story objects.
 */
using UnityEngine;

public class StoryController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnSkipButtonClick()
	{
		GameManager.Instance.CurrentEnemySpeed = new Vector2(2f, 15f);
		GameManager.Instance.TotalEnemyToKill = 5;
		GameManager.Instance.OpenStageNameScreen();
		GameManager.Instance.Level3StoryController.SetActive(false);
		GameManager.Instance.Level2StoryController.SetActive(false);
		GameManager.Instance.Level1StoryController.SetActive(false);
	}
}

using UnityEngine;

public class GameOverController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Restores normal time first, since the game may have been paused or slowed when this screen
	/// opened.
	/// </summary>
	public void OnHomeButtonClick(){
		Time.timeScale = 1 ;
		GameManager.Instance.OpenMainMenuScreen() ;
		GameManager.Instance.DisablePlayers() ;
		GameManager.Instance.StopEnemySpawner() ;
		GameManager.Instance.StopGiftSpawner() ;
	}

	/// <summary>
	/// Closes this screen before starting, so the new run does not begin with it still showing.
	/// </summary>
	public void OnResetartButtonClick(){

		GameManager.Instance.CloseGameOverScreen() ;
		GameManager.Instance.GameStart();
	}
}

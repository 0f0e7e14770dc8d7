/*
 * Starts a stage of the third level from its stage-select buttons by filling in game-manager
 * settings and changing screens, in the same pattern as the other two levels. Stage 1 is always
 * open and shows the level-three story object. Stages 2 to 10 each check their own "Level3Stage"
 * key and proceed only when the result is 1. Stages 2 to 9 set enemy speed, stage number and kill
 * target, then open the stage name screen. Stage 10 swaps in the boss life bar and opens the boss
 * name screen.
 */
using UnityEngine;

public class Level3StagesController : MonoBehaviour {
	
	// Use this for initialization




	void Start () {
		
	}
	



	
	/// <summary>
	/// No unlock check applies; the story object takes over without a speed or kill target being
	/// set here.
	/// </summary>
	public void OnStage1SelectionClick(){
		
		GameManager.Instance.CurrentSelectedStage =1 ;

		GameManager.Instance.HUDObjButton.SetActive(true) ;
		
		GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
		GameManager.Instance.Level3StoryController.SetActive(true) ;
		GameManager.Instance.CloseStagesScreen() ;
	}
	
	public void OnStage2SelectionClick(){
		
		// A result other than 1 makes the click do nothing, so the player stays on the stages
		// screen.
		if(GameManager.Instance.IsStageCompleted("Level3Stage2") ==1){
			
			// Speed pairs grow with the stage: x from 3 up to 9 across stages 2 to 9, repeating 8
			// for stages 7 and 8. y is 10 at stage 2, 14 at stage 3 and 15 afterwards.
			GameManager.Instance.CurrentEnemySpeed = new Vector2(3f,10f) ;
			GameManager.Instance.CurrentSelectedStage =2 ;
			GameManager.Instance.CloseStagesScreen() ;
			// Kill targets for stages 2 to 9 are 10, 15, 20, 22, 25, 30, 35 and 40.
			GameManager.Instance.TotalEnemyToKill = 10 ;
			// Every ordinary stage shows the objective counter and hides the boss life bar.
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
		
	}
	
	public void OnStage3SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage3") ==1){
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(4f,14f) ;
			GameManager.Instance.CurrentSelectedStage =3 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 15 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
	}
	
	public void OnStage4SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage4") ==1){
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(5f,15f) ;
			GameManager.Instance.CurrentSelectedStage =4 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 20 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
		
	}
	
	public void OnStage5SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage5") ==1){
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(6f,15f) ;
			GameManager.Instance.CurrentSelectedStage =5 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 22 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
		
	}
	
	public void OnStage6SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage6") ==1){
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(7f,15f) ;
			GameManager.Instance.CurrentSelectedStage =6 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 25 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
	}
	
	public void OnStage7SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage7") ==1){
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(8f,15f) ;
			GameManager.Instance.CurrentSelectedStage =7 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 30 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
	}
	
	public void OnStage8SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage8")==1)
		{
			
			// Same speed as stage 7, with the kill target raised to 35.
			GameManager.Instance.CurrentEnemySpeed = new Vector2(8f,15f) ;
			GameManager.Instance.CurrentSelectedStage =8 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 35 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
	}
	
	public void OnStage9SelectionClick(){
		if(GameManager.Instance.IsStageCompleted("Level3Stage9")==1)
		{
			
			GameManager.Instance.CurrentEnemySpeed = new Vector2(9f,15f) ;
			GameManager.Instance.CurrentSelectedStage =9 ;
			GameManager.Instance.CloseStagesScreen() ;
			GameManager.Instance.TotalEnemyToKill = 40 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			GameManager.Instance.OpenStageNameScreen() ;
		}
	}
	
	public void OnStage10SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level3Stage10")==1)
		{
			Debug.Log("  HIHIHIHIIHIH   ") ;
			// The boss stage inverts the HUD: the objective counter goes off and the boss life bar
			// comes on.
			GameManager.Instance.HUDObjButton.SetActive(false) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(true) ;
			
			GameManager.Instance.CurrentSelectedStage =10 ;
			GameManager.Instance.CloseStagesScreen() ;
			// No speed is written for the boss stage, so the one left by an earlier selection
			// remains, and the target is 2.
			GameManager.Instance.TotalEnemyToKill = 2 ;
			// Opens the boss name screen directly rather than calling OpenStageNameScreen.
			GameManager.Instance.BossStageNameScreen.SetActive(true) ;
		}
	}

}

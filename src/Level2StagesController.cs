/*
 * Starts a stage of the second level from its stage-select buttons. It follows the same flow as
 * the first level, with the same speeds and kill targets per stage. Only the story object shown
 * for stage 1 and the completion keys differ: it checks "Level2Stage2" through "Level2Stage10". A
 * stage runs only when its key's check returns 1. Stage 10 switches the HUD to the boss life bar
 * and opens the boss name screen.
 */
using UnityEngine;

public class Level2StagesController : MonoBehaviour {
	
	/// <summary>
	/// Always allowed; it sets the stage number and HUD, then shows the level-two story object
	/// instead of the stage name screen, with no speed or kill target set here.
	/// </summary>
	public void OnStage1SelectionClick(){
		
		GameManager.Instance.CurrentSelectedStage =1 ;

		GameManager.Instance.HUDObjButton.SetActive(true) ;
		
		GameManager.Instance.HUDBossLifeButton.SetActive(false) ;

		GameManager.Instance.Level2StoryController.SetActive(true) ;

		GameManager.Instance.CloseStagesScreen() ;

	}
	
	public void OnStage2SelectionClick(){
		
		// Only a return of exactly 1 unlocks the stage; otherwise nothing changes and the stages
		// screen stays open.
		if(GameManager.Instance.IsStageCompleted("Level2Stage2") ==1){
			
			// Speeds per stage run (3,10), (4,14), (5,15), (6,15), (7,15), (8,15), (8,15), (9,15)
			// for stages 2 to 9.
			GameManager.Instance.CurrentEnemySpeed = new Vector2(3f,10f) ;
			
			GameManager.Instance.CurrentSelectedStage =2 ;
			GameManager.Instance.CloseStagesScreen() ;
			// Targets per stage run 10, 15, 20, 22, 25, 30, 35, 40 for stages 2 to 9, and the HUD
			// goal text reads this value every frame.
			GameManager.Instance.TotalEnemyToKill = 10 ;
			GameManager.Instance.HUDObjButton.SetActive(true) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;
			
			// Shown after the stages screen closes and the settings are written.
			GameManager.Instance.OpenStageNameScreen() ;
		}
		
	}
	
	public void OnStage3SelectionClick(){
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage3") ==1){
			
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
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage4") ==1){
			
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
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage5") ==1){
			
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
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage6") ==1){
			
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
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage7") ==1){
			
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
		
		if(GameManager.Instance.IsStageCompleted("Level2Stage8")==1)
		{
			
			// Stage 8 uses the same speed as stage 7; only its kill target is higher.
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
		if(GameManager.Instance.IsStageCompleted("Level2Stage9")==1)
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
		if(GameManager.Instance.IsStageCompleted("Level2Stage10")==1)
		{
			
			// For the boss stage the objective counter is hidden and the boss life bar shown.
			GameManager.Instance.HUDObjButton.SetActive(false) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(true) ;
			
			GameManager.Instance.CurrentSelectedStage =10 ;
			GameManager.Instance.CloseStagesScreen() ;
			// No enemy speed is written for stage 10, so the last one stored stays in effect.
			GameManager.Instance.TotalEnemyToKill = 2 ;
			// Goes straight to the boss name screen rather than OpenStageNameScreen.
			GameManager.Instance.BossStageNameScreen.SetActive(true) ;
		}
	}

}

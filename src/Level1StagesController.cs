/*
 * Starts a stage of the first level from its stage-select buttons by writing that stage's settings
 * into the game manager and switching screens. Stage 1 needs no unlock and hands control to the
 * level's story object. Stages 2 to 9 run only when the completion check returns 1; they set enemy
 * speed, stage number and kill target, then open the stage name screen. Stage 10 sets up the boss
 * HUD and the boss name screen instead.
 */
using UnityEngine;

public class Level1StagesController : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}






	/// <summary>
	/// Stage 1 skips the unlock check and writes no enemy speed or kill target; the story object
	/// shown here takes over from this point.
	/// </summary>
	public void OnStage1SelectionClick(){

		GameManager.Instance.CurrentSelectedStage =1 ;

		GameManager.Instance.HUDObjButton.SetActive(true) ;
		
		GameManager.Instance.HUDBossLifeButton.SetActive(false) ;

		GameManager.Instance.Level1StoryController.SetActive(true) ;

		GameManager.Instance.CloseStagesScreen() ;
	}

	public void OnStage2SelectionClick(){

		// Any return other than 1 leaves the click with no effect, so a locked stage keeps the
		// stages screen open.
		if(GameManager.Instance.IsStageCompleted("Level1Stage2") ==1){

			// Enemy speed rises with the stage: x goes from 3 at stage 2 to 9 at stage 9, with
			// stages 7 and 8 both at 8. y is 10 at stage 2, 14 at stage 3, and 15 from stage 4 on.
			GameManager.Instance.CurrentEnemySpeed = new Vector2(3f,10f) ;

		GameManager.Instance.CurrentSelectedStage =2 ;
		GameManager.Instance.CloseStagesScreen() ;
			// Kill targets for stages 2 to 9 are 10, 15, 20, 22, 25, 30, 35 and 40; the HUD goal
			// counter displays progress against this value.
			GameManager.Instance.TotalEnemyToKill = 10 ;
			// Ordinary stages show the objective counter and hide the boss life bar; stage 10
			// swaps the two.
			GameManager.Instance.HUDObjButton.SetActive(true) ;

			GameManager.Instance.HUDBossLifeButton.SetActive(false) ;

			GameManager.Instance.OpenStageNameScreen() ;
		}

	}

	public void OnStage3SelectionClick(){

		if(GameManager.Instance.IsStageCompleted("Level1Stage3") ==1){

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

		if(GameManager.Instance.IsStageCompleted("Level1Stage4") ==1){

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

		if(GameManager.Instance.IsStageCompleted("Level1Stage5") ==1){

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

		if(GameManager.Instance.IsStageCompleted("Level1Stage6") ==1){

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

		if(GameManager.Instance.IsStageCompleted("Level1Stage7") ==1){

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

		if(GameManager.Instance.IsStageCompleted("Level1Stage8")==1)
		{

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
		if(GameManager.Instance.IsStageCompleted("Level1Stage9")==1)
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
		if(GameManager.Instance.IsStageCompleted("Level1Stage10")==1)
		{
			// The boss stage writes no enemy speed, so whatever an earlier selection stored stays
			// in the game manager.
			GameManager.Instance.HUDObjButton.SetActive(false) ;
			
			GameManager.Instance.HUDBossLifeButton.SetActive(true) ;

		GameManager.Instance.CurrentSelectedStage =10 ;
		GameManager.Instance.CloseStagesScreen() ;
			// The kill target drops to 2 for the boss stage.
			GameManager.Instance.TotalEnemyToKill = 2 ;

			// Activates the boss name screen directly, where other stages call
			// OpenStageNameScreen.
			GameManager.Instance.BossStageNameScreen.SetActive(true) ;

		}
	}



}

/*
 * Drives the level-select screen. Each time it is enabled, it decides which level buttons appear
 * locked and plays an entrance animation. Its click handlers write the chosen level into the game
 * manager and open that level's stages screen, or go back to character selection or the main menu.
 */
using UnityEngine;

public class Levelcontroller : MonoBehaviour {
	public Vector3 ScaleTo ;

	public GameObject LevelTitle ;
	public GameObject ButtonsBg ;
	public GameObject Level1On ;
	public GameObject Level2On ;
	public GameObject Level3On ;

	public GameObject Level2Off ;
	public GameObject Level3Off ;
	

	// Use this for initialization
		
	void OnEnable()
	{
		// Runs on every enable, not only the first, so the lock state and the animation refresh
		// whenever the screen is reopened.
		UnLockLevels() ;
		Itweening() ;
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnBackButtonClick(){
		GameManager.Instance.OpenCharacterSelectionScreen() ;
	}

	public void OnHomeButtonClick(){
		GameManager.Instance.OpenMainMenuScreen() ;
	}

	public void OnLevel1Click(){
		GameManager.Instance.OpenLevel1StagesScreen() ;
		GameManager.Instance.CurrentSelectedLevel = 1 ;
	}

	public void OnLevel2Click(){
		GameManager.Instance.OpenLevel2StagesScreen() ;

		GameManager.Instance.CurrentSelectedLevel = 2 ;
	}

	public void OnLevel3Click(){
		GameManager.Instance.OpenLevel3StagesScreen() ;

		GameManager.Instance.CurrentSelectedLevel = 3 ;
	}

	public void OnLevel2LockClick(){

	}

	public void OnLevel3LockClick(){

	}

	public void UnLockLevels(){

		// Each flag turns on exactly one button of its on/off pair; any value other than 1,
		// including 0, shows the locked button.
		if(GameManager.Instance.IsLevel2On==1)
		{
			Level2On.SetActive(true) ;
			Level2Off.SetActive(false) ;
		}
		else
		{
			Level2On.SetActive(false) ;
			Level2Off.SetActive(true) ;
		}

		if(GameManager.Instance.IsLevel3On==1)
		{
			Level3On.SetActive(true) ;
			Level3Off.SetActive(false) ;
		}
		else
		{
			Level3On.SetActive(false) ;
			Level3Off.SetActive(true) ;
		}


		
	}

	public void Itweening()
	{
		// Each level button animates in from x 13 after a 0.5 second delay; the level 2 objects
		// start from x -11, so they come from the opposite side.
		iTween.MoveFrom(Level1On,iTween.Hash("x", 13, "time", 0.5 ,"delay",0.5,"easetype","easeincubic" )) ;
		iTween.MoveTo(Level1On,iTween.Hash("x", 0.72, "time", 0.5 ,"delay",0.5,"easetype","spring" )) ;
		
		
		iTween.MoveFrom(Level3On,iTween.Hash("x", 13, "time", 0.5 ,"delay",0.5,"easetype","easeincubic" )) ;
		iTween.MoveTo(Level3On,iTween.Hash("x",0.72, "time", 0.5 ,"delay",0.5,"easetype","spring" )) ;
		
		
		iTween.MoveFrom(Level2On,iTween.Hash("x", -11, "time", 0.5 ,"delay",0.5,"easetype","easeincubic" )) ;
		iTween.MoveTo(Level2On,iTween.Hash("x", 0.72, "time", 0.5 ,"delay",0.5,"easetype","spring" )) ;
		
		
		iTween.MoveFrom(Level2Off,iTween.Hash("x", -11, "time", 0.5 ,"delay",0.5,"easetype","easeincubic" )) ;
		iTween.MoveTo(Level2Off,iTween.Hash("x", 0.72, "time", 0.5 ,"delay",0.5,"easetype","spring" )) ;
		
		
		iTween.MoveFrom(Level3Off,iTween.Hash("x", 13, "time", 0.5 ,"delay",0.5,"easetype","easeincubic" )) ;
		
		iTween.MoveTo(Level3Off,iTween.Hash("x", 0.72, "time", 0.5 ,"delay",0.5,"easetype","spring" )) ;
		
		// The button background starts later, after 1.2 seconds, so it arrives after the level
		// buttons.
		iTween.MoveFrom(ButtonsBg,iTween.Hash("x", 0.04, "time", 0.6 ,"delay",1.2,"easetype","easeincubic" )) ;
		iTween.MoveTo(ButtonsBg,iTween.Hash("x", 0.04, "time", 0.6 ,"delay",1.5,"easetype","spring" )) ;
		
		// The title comes in last, about a second after enabling, moving from y 10 toward y 6.
		iTween.MoveFrom(LevelTitle,iTween.Hash("Y", 10, "time", 0.6 ,"delay",1,"easetype","easeincubic" )) ;
		iTween.MoveTo(LevelTitle,iTween.Hash("Y", 6, "time", 0.6 ,"delay",1.1,"easetype","spring" )) ;
		
		// pingPong repeats until stopped, so the title keeps scaling back and forth between its
		// current scale and ScaleTo.
		iTween.ScaleTo(LevelTitle, iTween.Hash("scale", ScaleTo ,"time",  0.8, "loopType", iTween.LoopType.pingPong)) ;
		
	}
}

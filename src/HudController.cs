/*
 * Passes pause and power-up button presses to the game manager. Each power-up use spends one
 * stored unit and sends a named message to the current player or to the gift object.
 */
using UnityEngine;

public class HudController : MonoBehaviour {

	public GameObject gift ;
	void OnEnable()
	{
	
	}
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
		
	}


	public void OnPauseClick(){
		GameManager.Instance.OpenPauseScreen() ;

	}

	public void OnRocketButtonClick(){

		// Below one unit the press does nothing, so these handlers never take a count under zero.
		if(GameManager.Instance.RocketQuantity>=1)
		{
			GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("RocketSpawner") ;
			GameManager.Instance.RocketQuantity-- ;
		}
	

	}

	public void OnRainButtonClick(){
		if(GameManager.Instance.RainQuantity>=1)
		{
			GameManager.Instance.RainQuantity-- ;
			GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("RainPowerUp") ;
		}
	}
	public void OnGiftButtonClick()
	{
		if(GameManager.Instance.GiftQuantity>=1)
		{
			gift.SendMessage("SpawnGift") ;
			GameManager.Instance.GiftQuantity-- ;
		}
	



	}
}

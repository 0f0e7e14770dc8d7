/*
 * Shows one of five character objects at a time, lets the player step left or right through them
 * with wrap-around, and then records the shown one as the chosen player. The current character is
 * never stored in a field. Every handler reads it back from the objects' active state, so those
 * five objects are the only state the methods share. Start shows the first character, the arrow
 * handlers swap which object is visible, and the select handler copies that index into the game
 * manager before opening the levels screen.
 */
using UnityEngine;

public class CharacterSelectionController : MonoBehaviour {

	// Use this for initialization
	public GameObject character1 ;
	public GameObject character2 ;
	public GameObject character3 ;
	public GameObject character4 ;
		public GameObject character5 ;
	/// <summary>
	/// Sets a known starting state with exactly one character active, which the arrow handlers rely
	/// on to find the current index.
	/// </summary>
	void Start () {
		character1.SetActive(true) ;
		character2.SetActive(false) ;
		character3.SetActive(false) ;
		character4.SetActive(false) ;
			character5.SetActive(false) ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	public void OnHomeButtonClick(){

		GameManager.Instance.OpenMainMenuScreen();
	}

	public void OnLeftClick(){

		// Left steps the index down by one, and 1 wraps to 5. For example, from 3 it activates
		// character2 and hides the rest. If no character is active the lookup returns 0, no branch
		// matches, and the click does nothing.
		if(GetCurrentVisibleCharacter()==1)
		{
				character5.SetActive(true) ;
			character3.SetActive(false) ;
			character2.SetActive(false) ;
			character1.SetActive(false) ;
			character4.SetActive(false) ;
				
		}
		else if( GetCurrentVisibleCharacter()==2)
		{
				character1.SetActive(true) ;
			character2.SetActive(false) ;
			character3.SetActive(false) ;
			character4.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==3)
		{
			
			character2.SetActive(true) ;
			character3.SetActive(false) ;
			character4.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==4)
		{

			character3.SetActive(true) ;
			character4.SetActive(false) ;
			character2.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==5)
		{
			
			character4.SetActive(true) ;
			character3.SetActive(false) ;
			character2.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
	}

	public void OnRightClick(){

		// Mirrors the left handler: the index goes up by one, and 5 wraps to 1.
		if(GetCurrentVisibleCharacter()==1)
		{
			character2.SetActive(true) ;
			character3.SetActive(false) ;
			character4.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==2)
		{
			character3.SetActive(true) ;
			character2.SetActive(false) ;
			character4.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==3)
		{
			character4.SetActive(true) ;
			character3.SetActive(false) ;
			character2.SetActive(false) ;
			character1.SetActive(false) ;
			character5.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==4)
		{
			
			character5.SetActive(true) ;
			character3.SetActive(false) ;
			character2.SetActive(false) ;
			character4.SetActive(false) ;
			character1.SetActive(false) ;
		}
		else if( GetCurrentVisibleCharacter()==5)
		{
			
			character1.SetActive(true) ;
			character3.SetActive(false) ;
			character2.SetActive(false) ;
			character4.SetActive(false) ;
			character5.SetActive(false) ;		
		}
	}


	/// <summary>
	/// Checks in order from 1 to 5 and returns the first object that is active, so if two were on,
	/// the lower index wins. activeInHierarchy is also false while any parent is inactive, and that
	/// case falls through to 0.
	/// </summary>
	public int GetCurrentVisibleCharacter(){

		if(character1.activeInHierarchy)
			return 1;
		if(character2.activeInHierarchy)
			return 2;
		if(character3.activeInHierarchy)
			return 3;
		if(character4.activeInHierarchy)
			return 4;
		if(character5.activeInHierarchy)
			return 5;
		
		return 0 ;

	}

	public void OnCharacterSelectionClick(){

		// Stores the index as found, including 0 when nothing is visible.
		GameManager.Instance.CurrentSelectedPlayer = GetCurrentVisibleCharacter() ;
		GameManager.Instance.OpenLevelsScreen();

	}


}

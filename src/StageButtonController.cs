/*
 * On every enable, shows this stage button as disabled or enabled according to the game's
 * completion check for its stage name.
 */
using UnityEngine;

public class StageButtonController : MonoBehaviour {
	public string stagename ;
	tk2dSlicedSprite sprite;
	
	void OnEnable () 
	{
		sprite = GetComponent<tk2dSlicedSprite>();
		
		if (GameManager.Instance.IsStageCompleted (stagename) == 0) 
		{
			sprite.SetSprite("StagesDisableButton");
		}
		else
		{
			sprite.SetSprite("StagesButtonEnable");
		}
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}


}

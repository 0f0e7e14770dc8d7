using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every ten seconds, sends one random idle coin pattern from a random spawn point, until the game
/// is over.
/// </summary>
public class EggsController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public GameObject[] SpwanPosition;
	public void StartEggController()
	{
		StartCoroutine("StartSpwaner");
	}
	
	IEnumerator StartSpwaner() {
		
		
		yield return new WaitForSeconds(10);
		// When every pattern is already moving, this tick skips and simply waits for one to be
		// recycled.
		if(GameManager.Instance.PatternList != null && GameManager.Instance.PatternList.Count > 0)
		{
			int randPosition = UnityEngine.Random.Range(0,SpwanPosition.Length);
			int patternNo = UnityEngine.Random.Range(0,GameManager.Instance.PatternList.Count);
			GameManager.Instance.PatternList[patternNo].transform.position = SpwanPosition[randPosition].transform.position;
			GameManager.Instance.PatternList[patternNo].SendMessage("StartMoving");
			GameManager.Instance.CurrentMovingPattern.Add(GameManager.Instance.PatternList[patternNo]);
			// Moved from the idle list to the moving list, so a pattern is never launched twice at
			// once.
			GameManager.Instance.PatternList.Remove(GameManager.Instance.PatternList[patternNo]);

		}
		StopCoroutine ("StartSpwaner");
		if(!GameManager.Instance.isGameOver){
			// Reschedules itself instead of looping; StopSpwaner or isGameOver ends the chain.
			StartCoroutine("StartSpwaner");
		}
		
	}
	public void StopSpwaner()
	{
		
		StopCoroutine("StartSpwaner");
	}
}

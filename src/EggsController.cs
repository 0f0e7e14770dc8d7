/*
 * Every ten seconds, picks a random idle coin pattern from GameManager.PatternList and places it
 * at a random spawn point. It then starts the pattern moving and moves it into
 * CurrentMovingPattern. StartEggController begins the chain, and StopSpawner or isGameOver ends
 * it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EggsController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public GameObject[] SpawnPosition;
	public void StartEggController()
	{
		StartCoroutine("StartSpawner");
	}
	
	IEnumerator StartSpawner() {
		
		
		// The wait comes first, so the first pattern appears ten seconds after StartEggController.
		yield return new WaitForSeconds(10);
		if(GameManager.Instance.PatternList != null && GameManager.Instance.PatternList.Count > 0)
		{
			int randPosition = UnityEngine.Random.Range(0,SpawnPosition.Length);
			int patternNo = UnityEngine.Random.Range(0,GameManager.Instance.PatternList.Count);
			GameManager.Instance.PatternList[patternNo].transform.position = SpawnPosition[randPosition].transform.position;
			GameManager.Instance.PatternList[patternNo].SendMessage("StartMoving");
			GameManager.Instance.CurrentMovingPattern.Add(GameManager.Instance.PatternList[patternNo]);
			// Removing it keeps the same pattern from being picked again while it moves.
			GameManager.Instance.PatternList.Remove(GameManager.Instance.PatternList[patternNo]);

		}
		StopCoroutine ("StartSpawner");
		if(!GameManager.Instance.isGameOver){
			// Reschedules itself instead of looping; StopSpawner or isGameOver ends the chain.
			StartCoroutine("StartSpawner");
		}
		
	}
	public void StopSpawner()
	{
		
		StopCoroutine("StartSpawner");
	}
}

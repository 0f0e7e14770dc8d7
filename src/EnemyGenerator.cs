/*
 * Spawns enemies from the "SpawnManager" pool at random spawn points, on a timer chosen by the
 * current stage. StartEnemySpawner reads CurrentSelectedStage once and schedules the matching
 * SpawnEnemyForStageN with InvokeRepeating. Later stages use shorter intervals and, up to stage 5,
 * wider prefab ranges. Stage 10 instead plays SoundName and spawns a single boss three seconds
 * later through the Wait coroutine. StopEnemySpawner cancels both paths, so Stop followed by Start
 * pauses and resumes spawning.
 */
using UnityEngine;
using System.Collections;

public class EnemyGenerator : MonoBehaviour {
	
	public Transform[] enemyprefab;
	public Transform[] positions;
	private Transform currentboss;
	public string SoundName;
	void Start () 
	{
		
	}
	
	void Update () 
	{
			
	}
	
	public void SpawnEnemyForStage1()
	{
		// Integer Random.Range excludes its maximum, so this picks prefab 0 or 1. Unlike the later
		// stages, stage 1 does not check IsGameStarted.
		int randompref = Random.Range(0,2);
		int randomposition= Random.Range(0,positions.Length); // Random spawner for mobs.
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
	}
	
	// 2nd Stage
	public void SpawnEnemyForStage2()
	{
		if(GameManager.Instance.IsGameStarted){
		// Picks prefab 0, 1 or 2.
		int randompref = Random.Range(0,3);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	// 3rd Stage
	public void SpawnEnemyForStage3()
	{
		if(GameManager.Instance.IsGameStarted){
		// Picks prefab 0 to 3.
		int randompref = Random.Range(0,4);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	// 4th Stage
	public void SpawnEnemyForStage4()
	{
		if(GameManager.Instance.IsGameStarted){
		// Picks prefab 0 to 4.
		int randompref = Random.Range(0,5);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage5()
	{
		if(GameManager.Instance.IsGameStarted){
		// Picks prefab 0 to 5, so enemyprefab needs at least six entries from this stage on.
		int randompref = Random.Range(0,6);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage6()
	{
		if(GameManager.Instance.IsGameStarted){
		// A range of 5 to 6 always yields 5, so stage 6 spawns only prefab 5.
		int randompref = Random.Range(5,6);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage7()
	{
		if(GameManager.Instance.IsGameStarted){
		// Picks prefab 4 or 5.
		int randompref = Random.Range(4,6);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage8()
	{
		if(GameManager.Instance.IsGameStarted){
		// Same range as stage 9, and both stages repeat every second, so stages 8 and 9 spawn
		// identically.
		int randompref = Random.Range(0,6);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage9()
	{
		if(GameManager.Instance.IsGameStarted){
		int randompref = Random.Range(0,6);
		int randomposition= Random.Range(0,positions.Length);
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[randompref],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	public void SpawnEnemyForStage10()
	{
		if(GameManager.Instance.IsGameStarted){
		// Boss right here
		int randomposition= Random.Range(0,positions.Length); // Boss Right here
		// enemyprefab needs at least eight entries; index 7 is the boss, kept so DestroyTheBoss
		// can despawn it.
		currentboss=PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemyprefab[7],positions[randomposition].position,Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Stages outside 1 to 10 schedule nothing. Each call adds another repeating invoke, so call
	/// StopEnemySpawner before starting again, or spawns double up.
	/// </summary>
	public void StartEnemySpawner(){ // Calling of invoke repeating will be used to resume game after death of player.
		if(GameManager.Instance.CurrentSelectedStage == 1){
			// First spawn at 3 seconds, then every 4.6 seconds: at 3, 7.6, 12.2 seconds and so on.
			InvokeRepeating("SpawnEnemyForStage1",3,4.6f); // Game start calling enemy spawner for stage1 then every 4.6 seconds it will invoke SpawnEnemyForstage1
		}
		else if(GameManager.Instance.CurrentSelectedStage == 2){
			InvokeRepeating("SpawnEnemyForStage2",1,4.5f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 3){
			InvokeRepeating("SpawnEnemyForStage3",1,4f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 4){
			InvokeRepeating("SpawnEnemyForStage4",1,3f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 5){
			InvokeRepeating("SpawnEnemyForStage5",1,2.5f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 6){
			InvokeRepeating("SpawnEnemyForStage6",1,1.5f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 7){
			InvokeRepeating("SpawnEnemyForStage7",1,1f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 8){
			InvokeRepeating("SpawnEnemyForStage8",1,1f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 9){
			InvokeRepeating("SpawnEnemyForStage9",1,1f);
		}
		else if(GameManager.Instance.CurrentSelectedStage == 10){
			SoundManager.PlaySFX(SoundName);
			
			// Started by name so that StopCoroutine("Wait") in StopEnemySpawner can cancel it
			// before the boss appears.
			StartCoroutine("Wait");
		}
	}
	
	IEnumerator Wait() {
     yield return new WaitForSeconds(3f);
		SpawnEnemyForStage10();
	 StopCoroutine("Wait");
	}
	
	public void StopEnemySpawner(){
		// With no argument, this cancels every pending invoke on this component, whatever the
		// stage.
		CancelInvoke();
		StopCoroutine("Wait");
	}
	
	public void DestroyTheBoss(){
		// Does nothing until stage 10 has spawned a boss through this generator.
		if(currentboss != null){
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(currentboss.transform);
		}
	}
}

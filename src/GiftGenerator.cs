using UnityEngine;
/// <summary>
/// Gift spawner
/// </summary>
public class GiftGenerator : MonoBehaviour 
{
	public Transform[] giftprefab;
	public Transform[] positions;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
			
	}
	
	public void SpawnGift()
	{
		// The int overload of Random.Range excludes the max, so every prefab and position can be
		// picked; both arrays must be non-empty.
		int randompref = Random.Range(0, giftprefab.Length); // Random instantiate of gift at scene
		int randomposition= Random.Range(0,positions.Length); 
		PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(giftprefab[randompref],positions[randomposition].position,Quaternion.identity);
	}
	
	
	public void StartGiftSpawner(){ // Calling of invoke repeating will be used to resume game after death of player.
		
		// Delay and interval are chosen once per start: first gift after 10-15 s, then a fixed
		// 20-25 s gap until stopped.
		InvokeRepeating("SpawnGift",Random.Range(10f, 15f),Random.Range(20f, 25f)); // Emulating the actual spawning of gift in real game 
		
	}
	
	public void StopGiftSpawner(){
		// Cancels every invoke on this component.
		CancelInvoke();				// Cancel the Invoke to stop the spawning of gift at scene
	}
	
}

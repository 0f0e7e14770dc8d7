/*
 * Despawns enemies and enemy bullets entering its trigger into the SpawnManager pool. It first
 * messages an enemy to stop its bullet spawner.
 */
using UnityEngine;

public class EnemyDestroyer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag.Equals("Enemy"))
		{
			col.gameObject.SendMessage("StopBulletSpawner");
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(col.gameObject.transform);
		}
		if(col.gameObject.tag.Equals("EnemyBullet"))
		{
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(col.gameObject.transform);
		}
	}
}

/*
 * Clears projectiles entering its trigger. Player and enemy bullets go back to the SpawnManager
 * pool. Rockets, which the player creates with Instantiate, are destroyed.
 */
using UnityEngine;

public class PlayerBulletDestroyer : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag.Equals("PlayerBullet"))
		{
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(col.gameObject.transform);
		}
		if(col.gameObject.tag.Equals("Rocket"))
		{
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag.Equals("EnemyBullet"))
		{
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(col.gameObject.transform);
		}
	}
}

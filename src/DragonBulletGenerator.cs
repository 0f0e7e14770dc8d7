/*
 * Fires pooled dragon bullets from DragonBulletPositions once a second, starting one second after
 * Start. Each bullet is parented to this object. StopBulletSpawner, also reached through
 * SendMessage, cancels the repetition.
 */
using UnityEngine;

public class DragonBulletGenerator : MonoBehaviour {
	public Transform Dragonbullet;
	public Transform DragonBulletPositions;
	
	void Start(){
		
		
		InvokeRepeating("BulletSpawner",1f,1f); // after 1 sec this function will be called every 1 sec.
	}
	
	void Update (){
		
	}
	
	public void BulletSpawner(){
		Transform newBullet= PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(Dragonbullet, DragonBulletPositions.transform.position, DragonBulletPositions.transform.rotation);
		newBullet.transform.parent = transform;
	}
	
	public void StopBulletSpawner()
	{
		CancelInvoke("BulletSpawner");
	}
}

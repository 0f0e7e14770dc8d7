using UnityEngine;

public class EnemyBulletGenerator : MonoBehaviour 
{
	public Transform enemybullet;
	/// <summary>
	/// Never reset, so a respawned pooled enemy keeps its count from before.
	/// </summary>
	int count;
	// Use this for initialization.
	void Start () 
	{		
		InvokeRepeating ("BulletSpawner",1f,1f); // after 1 sec this function will be called every 1 sec.
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void BulletSpawner(){
		SoundManager.PlaySFX("EnemyFireSound");
		Transform newBullet= PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(enemybullet, gameObject.transform.position, gameObject.transform.rotation);
		newBullet.transform.parent = transform;
		// Cancels after the second call, so each enemy fires exactly two shots unless stopped
		// earlier.
		count++;
		if(count >1)
			{CancelInvoke("BulletSpawner");}
	}
	public void StopBulletSpawner()
	{
		CancelInvoke("BulletSpawner");
		
	}
}

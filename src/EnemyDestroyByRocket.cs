/*
 * When an enemy enters the trigger, it is despawned into the SpawnManager pool with a sound and
 * ten-second blood and explosion effects, adding one kill and five points. A boss gets only the
 * sound and an AddScore message. Either hit destroys this object.
 */
using UnityEngine;

public class EnemyDestroyByRocket : MonoBehaviour {
	
	public Transform BloodExplosion;
	public Transform explosion;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("Enemy"))
		{
			// Destroy is deferred to the end of the frame, so the rest of this block still runs
			// after the call.
			Destroy(gameObject);			
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(coll.gameObject.transform);
			SoundManager.PlaySFX("explo");
			Transform Bloodeffect = Instantiate(BloodExplosion,coll.transform.position,coll.transform.rotation) as Transform;
            Destroy(Bloodeffect.gameObject,10);
			
			Transform newExplosion = Instantiate(explosion,coll.transform.position,coll.transform.rotation) as Transform;
            Destroy(newExplosion.gameObject,10);
            
            GameManager.Instance.CurrentEnemyKilled ++;
			GameManager.Instance.CurrentScore+=5;
		}
		if(coll.gameObject.tag.Equals("BossEnemy"))
		{
			SoundManager.PlaySFX("explo");
			Destroy(gameObject);
			coll.gameObject.SendMessage("AddScore");
		}
		
	}
}

/*
 * When an enemy enters the trigger, it is despawned into the SpawnManager pool with a sound, blood
 * and explosion effects, one more kill and five points. A boss only gets the sound and an AddScore
 * message.
 */
using UnityEngine;

public class EnemyDestroyByRain : MonoBehaviour {
	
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
		if(coll.gameObject.tag == "Enemy")
		{
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(coll.gameObject.transform);
			SoundManager.PlaySFX("explo");
			Transform Bloodeffect = Instantiate(BloodExplosion,coll.transform.position,coll.transform.rotation) as Transform;
            // Effect copies are destroyed after ten seconds so they don't accumulate.
            Destroy(Bloodeffect.gameObject,10);
			
			Transform newExplosion = Instantiate(explosion,coll.transform.position,coll.transform.rotation) as Transform;
            Destroy(newExplosion.gameObject,10);
			
			GameManager.Instance.CurrentEnemyKilled ++;
			GameManager.Instance.CurrentScore+=5;
		}
		if(coll.gameObject.tag.Equals("BossEnemy"))
		{
			SoundManager.PlaySFX("explo");
			coll.gameObject.SendMessage("AddScore");
		}
		
	}
}

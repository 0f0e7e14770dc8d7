/*
 * Gives a pooled enemy a fixed velocity and counts down its hits. Start computes the velocity once
 * from GameManager's CurrentEnemySpeed times direction per axis, and FixedUpdate applies it.
 * AddScore handles each hit, and on the killing hit it returns the enemy to the pool.
 */
using UnityEngine;
/// <summary>
/// How the enemies will be controlled and destroyed.
/// </summary>
public class EnemyController : MonoBehaviour {
	
	public int points; // points for scoring.
	public Transform explosion; // explosion when enemy was destroyed
	Vector2 movement;
	public Vector2 direction = new Vector2(1, 0); // enemy direction
	public int Life;
	public Transform BloodExplosion;
	
	void Start() {
		movement = new Vector2(
			GameManager.Instance.CurrentEnemySpeed.x * direction.x, // enemy speed based on stage.
			GameManager.Instance.CurrentEnemySpeed.y * direction.y);
		
	}
	
	void Update() {
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = movement;
	}
	
	public void AddScore() {
		this.Life--;
		Transform Bloodeffect = Instantiate(BloodExplosion, transform.position, transform.rotation) as Transform;
		Destroy(Bloodeffect.gameObject, 10f);
		// Life is the number of hits needed: with Life 2, the first hit leaves 1 and the second
		// reaches 0 and kills.
		if(this.Life <= 0){
		GameManager.Instance.CurrentScore += points;
		SoundManager.PlaySFX("explo");
		Transform Bloodeffect1 = Instantiate(BloodExplosion, transform.position, transform.rotation) as Transform;
		Destroy(Bloodeffect1.gameObject, 10f);
		Transform newExplosion = Instantiate(explosion, transform.position, transform.rotation) as Transform;
		Destroy(newExplosion.gameObject, 10f);
		GameManager.Instance.CurrentEnemyKilled++;
		// Stops any bullet spawner on this same object before it goes back to the pool.
		SendMessage("StopBulletSpawner");
		PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
		}
	}
}

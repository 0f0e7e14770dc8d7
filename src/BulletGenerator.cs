using UnityEngine;

public class BulletGenerator : MonoBehaviour {
 
	public Transform shotprefab;
	private float shootcooldown;
	public float shootingrate = 0.25f;
	private Transform bullettransform;
	public Transform gun;
	
	void Start () {
		shootcooldown=0;
	}
	
	void Update () {
		if(shootcooldown>0){
			shootcooldown-=Time.deltaTime;
		}
	}
	public void Attack(bool isEnemy){
		if(CanAttack){
			// Reset before spawning; at the default 0.25 this allows at most four shots a second.
			shootcooldown=shootingrate;
			// Bullets spawn as children of the gun, so they follow the gun's transform.
			bullettransform= PathologicalGames.PoolManager.Pools["SpawnManager"].Spawn(shotprefab, gun.position, gun.rotation);
			bullettransform.transform.parent = gun.transform;
			SoundManager.PlaySFX("BirdFiring");
			BulletMoveScript bullet=bullettransform.GetComponent<BulletMoveScript>();
			if(bullet != null){ // if bullet exisit then set its direction to right that is where our shooter fire point is toward
				// Uses this shooter's right axis, so flipping the shooter flips the shot.
				bullet.direction = transform.right;
			}
		}
	}
	
	public bool CanAttack{
		get{
			return shootcooldown <=0f;
		}
	}
}

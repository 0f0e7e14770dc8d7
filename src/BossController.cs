/*
 * Drives a boss that drifts left at bossspeed, jumps to a random spot once x reaches -7, takes
 * hits through AddScore and finishes the level after dying. Hit damage is kept in GameManager's
 * shared BossLife, not on this object. Death plays DIE_ANIM, which stops the drift. The animator's
 * completion callback, hooked in Start, spawns effects and starts the Wait coroutine, which marks
 * the boss dead and unlocks the next level.
 */
using UnityEngine;
using System.Collections;

public class BossController : MonoBehaviour 
{		
	private float bossspeed = 2; // For boss approaching
	public int points;
	public Transform explosion;
	public Transform BloodExplosion;
	public string DIE_ANIM;
	/// <summary>
	/// Assigned in Start; Update and AddScore rely on it, so Start must run first.
	/// </summary>
	tk2dSpriteAnimator anim;
	
	private void OnAwake()
	{
		
	}

	void Start()
	{
		anim= gameObject.GetComponent<tk2dSpriteAnimator>();
		anim.AnimationCompleted = OnCurrentAnimationCompleted;
	}
	                                   
	void Update() {
		if(!anim.IsPlaying(DIE_ANIM)) // Checks if dead
		transform.Translate(Vector3.left * bossspeed * Time.deltaTime); // Boss Approaching
		// The if above governs only the Translate, so this reset test runs every frame, even while
		// DIE_ANIM plays.
		if(transform.position.x <=-7) // reseting boss
		ResetPosition();
	}
	
	void ResetPosition() {
		// Integer Random.Range excludes its maximum, so x lands in -11..9 and y in -2..4; an x of
		// -7 or less resets again on the next frame.
		transform.position = new Vector3(Random.Range(-11, 10),Random.Range(-2, 5), transform.position.z); // Position the boss first before spawning to camera
	}

	public void AddScore() {
		
		Transform Bloodeffect = Instantiate(BloodExplosion, transform.position, transform.rotation) as Transform; // Blood Effect
		Destroy(Bloodeffect.gameObject, 10f);
		Transform newExplosion = Instantiate(explosion, transform.position, transform.rotation) as Transform; // Smoke Effect
		Destroy(newExplosion.gameObject, 10f);
		// Each hit removes 4, so a BossLife of 10 goes 10, 6, 2, -2 and dies on the third hit.
		GameManager.Instance.BossLife -= 4;
		// Death counts once, and only while the player is alive; further hits keep lowering
		// BossLife but add no score.
		if (GameManager.Instance.BossLife <= 0 && GameManager.Instance.PlayerLife >0 && !GameManager.Instance.isGameOver){
			GameManager.Instance.isGameOver = true;
			// Reaches every component on this GameObject that has a StopBulletSpawner method,
			// which halts the boss's fire.
			SendMessage("StopBulletSpawner");
			GameManager.Instance.CurrentScore += points;
			SoundManager.PlaySFX("explo");
			Transform Bloodeffect1 = Instantiate(BloodExplosion, transform.position, transform.rotation) as Transform;
			Destroy(Bloodeffect1.gameObject, 10f);
			Transform newExplosion1 = Instantiate(explosion, transform.position, transform.rotation) as Transform;
			Destroy(newExplosion1.gameObject, 10f);
			anim.Play(DIE_ANIM);
			Debug.Log(GameManager.Instance.BossLife +"Bossdead");
		}
	}
	
  /// <summary>
  /// Runs after any clip on this animator completes, not only DIE_ANIM.
  /// </summary>
  public void OnCurrentAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
    // This will be called when an animation will complete. This includes non-looping animations.
		Transform Bloodeffect1 = Instantiate(BloodExplosion, transform.position, transform.rotation) as Transform;
		Destroy(Bloodeffect1.gameObject, 15f);
		Transform newExplosion1 = Instantiate(explosion, transform.position, transform.rotation) as Transform;
		Destroy(newExplosion1.gameObject, 15f);
		StartCoroutine("Wait");
  }
	
   IEnumerator Wait() {
     // The one-second delay lets the 15-second effects show before the level flags change.
     yield return new WaitForSeconds(1f);
		Debug.Log("Courotine Boss");
		GameManager.Instance.isBossDead = true;
		
		if(GameManager.Instance.CurrentSelectedLevel == 1){
			GameManager.Instance.IsLevel2On = 1;
		}
		else if(GameManager.Instance.CurrentSelectedLevel == 2){
			GameManager.Instance.IsLevel3On = 1;
		}
		if(!GameManager.Instance.isGameOver){
		GameManager.Instance.GetCurrentSelectedPlayer().SendMessage("IsGameCompleted");
		}
		StopCoroutine("Wait");
	}

	
	public void DestroyTheBoss()
	{
			
			// Returns this boss to the "SpawnManager" pool instead of destroying it.
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(transform);
	}

}

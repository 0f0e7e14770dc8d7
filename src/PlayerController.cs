/*
 * Drives the player bird. Update reads on-screen input first, falling back to Input, and
 * FixedUpdate applies the resulting velocity. The position is clamped to the camera view every
 * frame. Hit, the power-up methods and their coroutines share a set of flags that decide which
 * animation plays and whether damage counts. Lives, score, high score, eggs and the win or loss
 * outcome live on GameManager.Instance, which IsGameCompleted checks each frame. Reset clears this
 * state for a new run.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour
{
	public Vector2 movement;
	public string FLY_ANIM, DIE_ANIM, FLYOPENMOUTH_ANIM, FIRSTHIT_ANIM, SECONDHIT_ANIM, HELI_ANIM;
	private tk2dSpriteAnimator anim;
	/// <summary>
	/// Set only by the death branch of Hit and cleared by Reset. It blocks further hits and the fly
	/// and open-mouth animations.
	/// </summary>
	private bool IsPlayerDie;
	/// <summary>
	/// Stays true for 0.1 s after a hit so the fly loop doesn't replace the hit animation.
	/// </summary>
	private bool  isHit;
	private bool  isJetPowerUp;
	private bool  isRobotPowerUp;
	private bool  isDefenderPowerUp;
	private bool isCrownPowerUp;
	private bool isNestPowerUp;
	private bool isRocketPowerUp;
	private bool isRainPowerUp;

	public Transform rocketprefab;
	public GameObject Crown;
	public GameObject DefenderBird;
	public GameObject Nest;
	public GameObject Rain;
	public bool IsMagnet;



	void Start ()
	{
		anim = GetComponent<tk2dSpriteAnimator> ();
	}

	void Update ()
	{
		// Runs every frame, so the win path starts as soon as the kill target or the boss flag is
		// reached while lives remain.
		IsGameCompleted ();

		float dirX = 0f, dirY = 0f;

		// A nonzero CFInput axis wins; Input is read only when CFInput reports exactly 0.
		if(CFInput.GetAxis("Horizontal")<0f || CFInput.GetAxis("Horizontal")>0f){
			dirX = CFInput.GetAxis("Horizontal");
		}
		else if(Input.GetAxis("Horizontal")<0f || Input.GetAxis("Horizontal")>0f)
		{
			dirX = Input.GetAxis("Horizontal");
		}

		if(CFInput.GetAxis("Vertical")<0f || CFInput.GetAxis("Vertical")>0f){
			dirY = CFInput.GetAxis("Vertical");
		}
		else if(Input.GetAxis("Vertical")<0f || Input.GetAxis("Vertical")>0f)
		{
			dirY = Input.GetAxis("Vertical");
		}
		// An attack fires only on the frame Fire1 (CFInput) or Fire2 (Input) goes down.
		bool attack = CFInput.GetButtonDown("Fire1");
		attack |= Input.GetButtonDown("Fire2");


		if (IsMagnet) {
			MagnetEffect ();
		}



		// Each axis is scaled separately. With the default speed (0.1, 0.3) and input (1, -1),
		// movement is (0.1, -0.3).
		movement = new Vector2( speed.x * dirX , speed.y * dirY); 
		
		if (attack) {
			BulletGenerator bullet = gameObject.GetComponent<BulletGenerator>();
			if(bullet != null){
				bullet.Attack (false); 
				// Only the plain bird opens its mouth; jet, robot, rocket, rain or dead states
				// keep their own animation.
				if(!isJetPowerUp && !isRobotPowerUp && !isRocketPowerUp && !isRainPowerUp && !IsPlayerDie) anim.Play(FLYOPENMOUTH_ANIM);

			}
		}
		// The fly loop resumes once the open-mouth clip ends, unless the bird is dead, briefly
		// hit, or in jet or robot form.
		if (!anim.IsPlaying (FLYOPENMOUTH_ANIM) && !IsPlayerDie && !isHit && !isJetPowerUp && !isRobotPowerUp) {
			anim.Play(FLY_ANIM);
		}
		PlayerScreenRange ();
	}

	void FixedUpdate()
	{
		// Update computes movement, and this applies it as velocity on the physics step.
		rigidbody2D.velocity = movement;
	}

	/// <summary>
	/// Jet and robot forms and a dead bird ignore hits entirely. Each hit removes exactly one life,
	/// then the remaining count picks the extra effect.
	/// </summary>
	public void Hit()
	{
		if(isRobotPowerUp||isJetPowerUp||IsPlayerDie){
			return;
		}
		SoundManager.PlaySFX("BirdHit");
		isHit = true;
		anim.Play(FIRSTHIT_ANIM);
		// From 3 lives this gives 2, and the branch below replays the first-hit effects. From 2 it
		// gives 1 and the second-hit clip takes over. From 1 it gives 0 and the death branch runs.
		GameManager.Instance.PlayerLife--;
		StartCoroutine ("Wait");
		
		
		if(GameManager.Instance.PlayerLife ==2)
		{
			isHit = true;
			SoundManager.PlaySFX("BirdHit");
			anim.Play(FIRSTHIT_ANIM);
			StartCoroutine ("Wait");
			
			
		}
		if(GameManager.Instance.PlayerLife ==1)
		{
			isHit = true;
			anim.Play(SECONDHIT_ANIM);
			SoundManager.PlaySFX("BirdSecondHit");
			StartCoroutine ("Wait");
			
		}
		if(GameManager.Instance.PlayerLife <=0)
		{
			// Death is skipped only when the boss is dead and kills exceed the target.
			if(GameManager.Instance.BossLife >0 || GameManager.Instance.CurrentEnemyKilled <= GameManager.Instance.TotalEnemyToKill){
				anim.Play(DIE_ANIM);
				GameManager.Instance.StopEnemySpawner();
				GameManager.Instance.StopGiftSpawner();
				GameManager.Instance.ShowJoyStick(false);
				GameManager.Instance.eggsController.StopSpawner();
				GameManager.Instance.RecycleAllPattern();
				// Starting from 0, the ad shows on the 5th death, then on the 9th, 13th and so on.
				if(counter > 3){
					counter = 0;
					AdsManager.Instance.ShowFullScreenAds();
				}
				counter ++;
				GameManager.Instance.isGameOver = true;
				IsPlayerDie =true;
				SoundManager.PlaySFX("BirdDieSound");
				isCrownPowerUp = false;
				isRobotPowerUp =false;
				isJetPowerUp =false;
				isDefenderPowerUp =false;
				isNestPowerUp = false;
				isRainPowerUp = false;
				DefenderBird.SetActive(false);
				Rain.SetActive(false);
				Nest.SetActive(false);
				Crown.SetActive(false);
				IsMagnet = false;
				
				if (GameManager.Instance.CurrentScore > GameManager.Instance.HighScore) {
					GameManager.Instance.HighScore = GameManager.Instance.CurrentScore;
				}
				// The game-over screen opens two seconds later through GameOverWait.
				StartCoroutine("GameOverWait");
			}
		}
	}

	public void IsGameCompleted()
	{
		// A win needs the kill target met or the boss flag set, with at least one life left.
		if(GameManager.Instance.CurrentEnemyKilled >= GameManager.Instance.TotalEnemyToKill || GameManager.Instance.isBossDead)
		{
			if(GameManager.Instance.PlayerLife >0){
				GameManager.Instance.isGameOver = true;
				GameManager.Instance.StopEnemySpawner();
				GameManager.Instance.StopGiftSpawner();
				GameManager.Instance.ShowJoyStick(false);
				GameManager.Instance.eggsController.StopSpawner();
				GameManager.Instance.HideAllBGs();
				GameManager.Instance.RecycleAllPattern();
				GameManager.Instance.OpenWinScreen();
				AdsManager.Instance.ShowFullScreenAds();
				// The pre-increment advances the stage first. At level 1, stage 2, this unlocks
				// "Level1Stage3" and leaves CurrentSelectedStage at 3.
				string stageToAdd ="Level"+GameManager.Instance.CurrentSelectedLevel+"Stage"+(++GameManager.Instance.CurrentSelectedStage);
				if (GameManager.Instance.CurrentScore > GameManager.Instance.HighScore) {
					GameManager.Instance.HighScore = GameManager.Instance.CurrentScore;
				}
				// Only levels 1 to 3 have a boss spawner to notify.
				if(GameManager.Instance.CurrentSelectedLevel == 1){
					GameManager.Instance.Dogenemyspawner.SendMessage("DestroyTheBoss");
				}
				else if(GameManager.Instance.CurrentSelectedLevel == 2){
					GameManager.Instance.Dragonenemyspawner.SendMessage("DestroyTheBoss");
				}
				else if(GameManager.Instance.CurrentSelectedLevel == 3){
					GameManager.Instance.Catenemyspawner.SendMessage("DestroyTheBoss");
				}
				GameManager.Instance.UnLockStage(stageToAdd,1);
				GameManager.Instance.DisablePlayers();
			}
		}
	}

	/// <summary>
	/// One second after it starts, clears every power-up and the hit flag, then disables the
	/// players. Reset stops it if still pending.
	/// </summary>
	IEnumerator WaitAndPrint() {
		yield return new WaitForSeconds(1f);
		
		isCrownPowerUp = false;
		isRobotPowerUp =false;
		isJetPowerUp =false;
		isDefenderPowerUp =false;
		isNestPowerUp = false;
		isRainPowerUp = false;
		DefenderBird.SetActive(false);
		Rain.SetActive(false);
		Nest.SetActive(false);
		Crown.SetActive(false);
		IsMagnet = false;
		isHit = false;
		GameManager.Instance.DisablePlayers();
		StopCoroutine ("WaitAndPrint");
	}
	/// <summary>
	/// Two seconds after a death, opens the game-over screen and tells the current level's boss
	/// spawner to destroy its boss. It then hides players and backgrounds.
	/// </summary>
	IEnumerator GameOverWait() {
		yield return new WaitForSeconds(2f);
		GameManager.Instance.OpenGameOverScreen();
		if(GameManager.Instance.CurrentSelectedLevel == 1){
			GameManager.Instance.Dogenemyspawner.SendMessage("DestroyTheBoss");
		}
		else if(GameManager.Instance.CurrentSelectedLevel == 2){
			GameManager.Instance.Dragonenemyspawner.SendMessage("DestroyTheBoss");
		}
		else if(GameManager.Instance.CurrentSelectedLevel == 3){
			GameManager.Instance.Catenemyspawner.SendMessage("DestroyTheBoss");
		}
		GameManager.Instance.DisablePlayers();
		GameManager.Instance.HideAllBGs();
		StopCoroutine ("GameOverWait");
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		// A directly touched egg is only hidden and counted; it stays under its pattern.
		if (coll.gameObject.tag.Equals ("Egg")) {
			coll.gameObject.SendMessage("DisableEgg");
			GameManager.Instance.TotalEggs++;
		}
	}
	/// <summary>
	/// Radius of the overlap search in MagnetEffect, and the upper bound of its pull branch.
	/// </summary>
	public float magnetRange = 15f;
	private float magnetMinDistance = 0.5f;
	
	Vector2 playerPosition;
	public Collider2D[] MagnetEffectCoins;
	public LayerMask mask;
	/// <summary>
	/// Counts deaths seen by this component, used to space out the full-screen ads.
	/// </summary>
	int counter = 0;
	/// <summary>
	/// Pulls eggs on the masked layers within magnetRange toward the bird. Each one counts as
	/// collected once, when it reaches the bird here or through the bird's trigger.
	/// </summary>
	void MagnetEffect()
	{
		playerPosition = new Vector2(transform.position.x,transform.position.y);
		// Only colliders on mask's layers are returned. Each must carry an Egg component for the
		// close-range branch.
		MagnetEffectCoins = Physics2D.OverlapCircleAll(playerPosition,magnetRange,mask.value);
		foreach(Collider2D coll in MagnetEffectCoins)
		{
			Vector2 coinPosition = coll.transform.position;
			float distance = Vector2.Distance(playerPosition,coinPosition);
			
			// Eggs closer than half a unit are collected and sent straight back to their pattern
			// instead of being lerped further.
			if(distance < magnetMinDistance)
			{
				GameManager.Instance.TotalEggs++;
				coll.GetComponent<Egg>().ResetPosition();
			}
			else if(distance <= magnetRange)
			{
				// With no parent, the moving pattern no longer carries the egg, and localPosition
				// equals world position.
				coll.transform.parent = null;
				// Lerp moves the egg a fraction 20·deltaTime of the remaining gap each frame. At
				// 60 fps that is about 0.33, so a 3-unit gap shrinks to 2.
				coll.transform.localPosition = Vector2.Lerp(coinPosition,playerPosition,20*Time.deltaTime);
				// This runs every frame while the egg is in range, so each call queues another
				// ResetPosition one second out.
				coll.SendMessage("ResetAfteraSec");
			}
		}
	}
	
	/// <summary>
	/// Per-axis input multipliers; by default vertical movement is three times faster than
	/// horizontal.
	/// </summary>
	public Vector2 speed = new Vector2(0.1f, 0.3f);
	
	void OnDrawGizmosSelected()
	{
	}
	
	public void JetPowerUp()
	{
		SoundManager.PlaySFX("Helicopter");
		isJetPowerUp = true;
		anim.Play(HELI_ANIM);
		// Restarting the shared PowerUp timer extends it to a fresh 10 s. When it expires, every
		// power-up flag is cleared, not only this one.
		StopCoroutine ("PowerUp");
		StartCoroutine ("PowerUp");
	}
	public void RobotPowerUp()
	{
		isRobotPowerUp = true;
		anim.Play("RobotFlying");
		StopCoroutine ("PowerUp");
		StartCoroutine ("PowerUp");
	}
	public void DefenderPowerUp()
	{
		SoundManager.PlaySFX("DefendarSound");
		isDefenderPowerUp = true;
		DefenderBird.SetActive(true);
		// Defender and nest share the 15 s PowerUpWait timer. A PowerUp expiry also turns them
		// off.
		StopCoroutine ("PowerUpWait");
		StartCoroutine ("PowerUpWait");
	}
	public void CrownPowerUp()
	{
		isCrownPowerUp = true;
		Crown.SetActive(true);
		StopCoroutine ("PowerUp");
		StartCoroutine ("PowerUp");
	}
	public void NestPowerUp()
	{
		SoundManager.PlaySFX("NestPowerUpSound");
		IsMagnet =true;
		isNestPowerUp = true;
		Nest.SetActive(true);
		StopCoroutine ("PowerUpWait");
		StartCoroutine ("PowerUpWait");
	}
	public void RainPowerUp()
	{
		SoundManager.PlaySFX("rain");
		isRainPowerUp = true;
		StopCoroutine ("PowerUp");
		StartCoroutine ("PowerUp");
		Rain.SetActive(true);
	}

	/// <summary>
	/// Creates one rocket at the bird per call. The rocket flag is cleared only by a PowerUp expiry
	/// or Reset.
	/// </summary>
	public void RocketSpawner()
	{
		SoundManager.PlaySFX("Rocket");
		isRocketPowerUp = true;
		Instantiate(rocketprefab,transform.position,transform.rotation);
	}

	IEnumerator PowerUp() {
		yield return new WaitForSeconds(10f);
		
		isCrownPowerUp = false;
		isRobotPowerUp =false;
		isJetPowerUp =false;
		isDefenderPowerUp =false;
		isNestPowerUp = false;
		isRainPowerUp = false;
		isRocketPowerUp = false;
		DefenderBird.SetActive(false);
		Rain.SetActive(false);
		Nest.SetActive(false);
		Crown.SetActive(false);
		IsMagnet = false;
		StopCoroutine ("PowerUp");
		
	}
	/// <summary>
	/// Turns off the nest, the magnet and the defender bird that it was started for.
	/// </summary>
	IEnumerator PowerUpWait() {
		yield return new WaitForSeconds(15f);
		isNestPowerUp = false;
		Nest.SetActive(false);
		IsMagnet = false;
		isDefenderPowerUp = false;
		DefenderBird.SetActive(false);
		StopCoroutine ("PowerUpWait");
		
	}


	
	/// <summary>
	/// Clears isHit after 0.1 s; Hit can start two of these in one call, and each clears the same
	/// flag.
	/// </summary>
	IEnumerator Wait() {
		yield return new WaitForSeconds(0.1f);
		print("Courotine Hit");
		isHit = false;
		StopCoroutine ("Wait");		
	}
	/// <summary>
	/// Restores three lives and clears the boss flag, the hit flag and all power-up state. It also
	/// stops the Wait, PowerUp and WaitAndPrint timers.
	/// </summary>
	public void Reset()
	{
		StopCoroutine ("Wait");		
		StopCoroutine ("PowerUp");		
		StopCoroutine ("WaitAndPrint");		
		GameManager.Instance.PlayerLife = 3;
		IsPlayerDie = false;
		GameManager.Instance.isBossDead = false;
		Crown.SetActive(false);
		DefenderBird.SetActive(false);
		Nest.SetActive(false);
		Rain.SetActive(false);
		isHit = false;
		isRobotPowerUp =false;
		isJetPowerUp =false;
		isDefenderPowerUp =false;
		isCrownPowerUp = false;
		isNestPowerUp = false;
		IsMagnet =false;
		isRainPowerUp = false;
		isRocketPowerUp = false;
		
	}
	/// <summary>
	/// distance is the z offset from the camera, so the viewport corners are projected onto the
	/// bird's own depth plane. topBorder holds the lower edge (viewport y 0) and bottomBorder the
	/// upper, matching Clamp's min and max order.
	/// </summary>
	public void PlayerScreenRange()
	{
		float distance = (transform.position - Camera.main.transform.position).z;
		float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distance)).x;
		float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, distance)).x;
		float topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distance)).y;
		float bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, distance)).y;
		transform.position = new Vector3(
			Mathf.Clamp(transform.position.x, leftBorder, rightBorder),
			Mathf.Clamp(transform.position.y, topBorder, bottomBorder),
			transform.position.z
			);
	}



}

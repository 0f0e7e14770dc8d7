/*
 * When the player touches the gift, plays its heart animation and despawns the gift into the
 * SpawnManager pool four seconds later.
 */
using UnityEngine;
using System.Collections;

public class GiftcollidesWithPlayer : MonoBehaviour {
	private tk2dSpriteAnimator anim;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Player")
		{
			anim.Play("GiftHeart");
			// Touching it again before then starts another four-second timer.
			StartCoroutine(WaitAndPrint(4));
		}
	}
	IEnumerator WaitAndPrint(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		print("GiftHit");
		PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(gameObject.transform);
	}
}

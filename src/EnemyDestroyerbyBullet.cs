using UnityEngine;

public class EnemyDestroyerbyBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Player bullets leave scoring and death to the enemy's own AddScore handler.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("Enemy"))
		{
			coll.gameObject.SendMessage("AddScore");
		}
		if(coll.gameObject.tag.Equals("BossEnemy"))
		{
			coll.gameObject.SendMessage("AddScore");
		}
	}
}

using UnityEngine;

public class GiftDestroyer : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Returns gifts leaving the play area to the pool.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.gameObject.tag == "Gift")
		{
			PathologicalGames.PoolManager.Pools["SpawnManager"].Despawn(col.gameObject.transform);
		}
	}
}

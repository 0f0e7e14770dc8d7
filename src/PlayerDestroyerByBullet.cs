using UnityEngine;

public class PlayerDestroyerByBullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Attached to enemy bullets; the bullet itself is not removed here.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("Player"))
		{
			coll.gameObject.SendMessage("Hit");
		}
	}
}

using UnityEngine;

public class PlayerDestroyByEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Attached to enemies; touching the player costs a life through Hit.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.tag.Equals("Player"))
		{
			coll.gameObject.SendMessage("Hit");
		}
	}
}

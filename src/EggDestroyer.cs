using UnityEngine;

public class EggDestroyer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only prints; no egg is removed here.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{
		print(" HI ");
		if(coll.gameObject.tag.Equals("Pattern"))
		{
			print(" HI ");
		}
	}
}

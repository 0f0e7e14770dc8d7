using UnityEngine;
/// <summary>
/// Gift controller moves the gift along its direction.
/// </summary>
public class GiftController : MonoBehaviour {
	
	public Vector2 speed;
	public Vector2 direction;
	Vector2 movement;
	void Start () 
	{
		
	}
	
	void Update () 
	{
		// Recomputed every frame, so changes to speed or direction at runtime take effect.
		movement = new Vector2(speed.x * direction.x, speed.y * direction.y); // gift direction
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = movement;
	}
}

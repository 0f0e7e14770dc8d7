/*
 * Moves a bullet at a fixed velocity: Start multiplies speed by direction per axis once, and
 * FixedUpdate writes that to the Rigidbody2D every physics step.
 */
using UnityEngine;
/// <summary>
/// script to move bullet.
/// </summary>
public class BulletMoveScript : MonoBehaviour {
	
	public Vector2 speed = new Vector2(15f, 10f);
	public Vector2 direction = new Vector2(1, 0);
	private Vector2 movement;
	
	void Start () {
		movement = new Vector2(
		speed.x * direction.x,
		speed.y * direction.y);
	}
	
	void Update () {
		
	}
	
	void FixedUpdate() {
		rigidbody2D.velocity = movement;
	}
	
}

/*
 * Slides a pattern left at speed units per second while canMove is set. Past x = -25 it stops and
 * hands itself to GameManager.RecyclePattern.
 */
using UnityEngine;

public class PatternMover : MonoBehaviour {

	public  float speed;
	public bool canMove;
	public Vector3 startupPosition; 
	// Use this for initialization
	void Start () {
		// ResetPattern returns here, so this is the pattern's position when Start ran.
		startupPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(canMove){
			if(transform.position.x < -25)
			{
				StopMoving();
				GameManager.Instance.RecyclePattern(gameObject);
			}
			transform.Translate(-Vector2.right * speed * Time.deltaTime);
		}
	}
	public void StartMoving()
	{
		canMove = true;
	}
	public void StopMoving(){
		canMove = false;
	}
	
	public void ResetPattern()
	{
		StopMoving();
		gameObject.transform.position = startupPosition;
	}
}

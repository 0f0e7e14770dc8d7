/*
 * Remembers the egg's starting parent and local position, so it can be hidden and later put back
 * in its pattern. A magnet pull detaches it, and ResetAfteraSec returns it one second later.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
[RequireComponent(typeof(Rigidbody2D))] 

public class Egg : MonoBehaviour {

	public Vector2 eggPosition;
	public GameObject eggParent;
	// Use this for initialization
	void Start () {
		eggPosition = transform.localPosition;
		eggParent = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void EnableEgg()
	{
		
		renderer.enabled = true;
		collider2D.enabled = true;
	}
	public void DisableEgg(){
		
		renderer.enabled = false;
		collider2D.enabled = false;

	}
	public void ResetPosition()
	{
		print(" HIHIIHIIHI ");
		DisableEgg();
		// Reparenting before setting localPosition makes the stored offset relative to the
		// original pattern again. z becomes 0 because only x and y were stored.
		transform.parent = eggParent.transform;
		transform.localPosition = eggPosition;

	}
	
	public void ResetAfteraSec(){
		Invoke("ResetPosition",1);
		
	}
}

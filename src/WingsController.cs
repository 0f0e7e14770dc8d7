/*
 * Each frame, reparents itself to the currently selected player, calls Attack on its
 * BulletGenerator, and clamps its position to the camera's view.
 */
using UnityEngine;

public class WingsController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		BulletGenerator bulletShooter = gameObject.GetComponent<BulletGenerator>();
		transform.parent = GameManager.Instance.GetCurrentSelectedPlayer().transform;
		bulletShooter.Attack (false); 
		// distance is the z offset from the camera, so the viewport corners are projected onto
		// this object's own depth. topBorder holds viewport y 0 and bottomBorder viewport y 1.
		float distance = (transform.position - Camera.main.transform.position).z;
		float leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distance)).x;
		float rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, 0, distance)).x;
		float topBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distance)).y;
		float bottomBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, distance)).y;
		transform.position = new Vector3(
			Mathf.Clamp(transform.position.x, leftBorder, rightBorder),
			Mathf.Clamp(transform.position.y, topBorder, bottomBorder),
			transform.position.z
			);
	}
}

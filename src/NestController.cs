using UnityEngine;
/// <summary>
/// This script here will stick the egg in enemy so the egg will move with enemy prefeb parent transform.
/// </summary>
public class NestController : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		// Sets the object as its own parent every frame.
		transform.parent = transform; // Egg positon
	}
}

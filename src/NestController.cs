using UnityEngine;
/// <summary>
/// This script here will stick the nest to the current player so the nest will move with the player's transform.
/// </summary>
public class NestController : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
		transform.parent = GameManager.Instance.GetCurrentSelectedPlayer().transform; // Egg positon
	}
}

using UnityEngine;

/// <summary>
/// Holds no behaviour; the rocket hits are handled by EnemyDestroyByRocket.
/// </summary>
public class RocketController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

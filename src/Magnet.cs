using UnityEngine;

/// <summary>
/// Holds no behaviour; the magnet pull lives in PlayerController.MagnetEffect.
/// </summary>
public class Magnet : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PushEgg()
	{

	}
}

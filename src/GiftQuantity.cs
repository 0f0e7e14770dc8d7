using UnityEngine;

/// <summary>
/// Mirrors the gift count into its text mesh every frame.
/// </summary>
public class GiftQuantity : MonoBehaviour {
	
	// Use this for initialization
	
	private tk2dTextMesh txtmesh1 ;
	void Start () {
		txtmesh1 = GetComponent<tk2dTextMesh>() ;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Commit rebuilds the tk2d mesh so the new text shows.
		txtmesh1.text = GameManager.Instance.GiftQuantity.ToString() ;
		txtmesh1.Commit() ;
	}
}

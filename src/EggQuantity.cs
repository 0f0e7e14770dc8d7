using UnityEngine;

/// <summary>
/// Mirrors the egg total into its text mesh every frame.
/// </summary>
public class EggQuantity : MonoBehaviour {
	
	// Use this for initialization

	private tk2dTextMesh txtmesh1 ;
	void Start () {
		txtmesh1 = GetComponent<tk2dTextMesh>() ;

		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Commit is needed for tk2d to rebuild the mesh after the text changes.
		txtmesh1.text = GameManager.Instance.TotalEggs.ToString() ;
		txtmesh1.Commit() ;
	}
}

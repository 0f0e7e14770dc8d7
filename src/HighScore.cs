using UnityEngine;

/// <summary>
/// Refreshes the high score caption every frame.
/// </summary>
public class HighScore : MonoBehaviour {

	// Use this for initialization
	private tk2dTextMesh txtmesh ;
	void Start () {
		txtmesh = GetComponent<tk2dTextMesh>() ;
	}
	
	// Update is called once per frame
	void Update () {

		txtmesh.text = "HIGH SCORE : "+GameManager.Instance.HighScore ;
		txtmesh.Commit() ;

	}
}

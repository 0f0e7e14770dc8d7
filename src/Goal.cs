using UnityEngine;

/// <summary>
/// Shows the current kill target as a goal caption every frame.
/// </summary>
public class Goal : MonoBehaviour {
	private tk2dTextMesh txtmesh1 ;

	// Use this for initialization
	void Start () {

		txtmesh1 = GetComponent<tk2dTextMesh>() ;
		
	}
	
	// Update is called once per frame
	void Update () {

		txtmesh1.text = GameManager.Instance.TotalEnemyToKill+"  Enemies" ;
		txtmesh1.Commit() ;
	}
}

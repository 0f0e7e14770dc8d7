/*
 * Each frame shows kills so far over the kill target, for example " 3/10", read from the game
 * manager.
 */
using UnityEngine;

public class HUDGOAL : MonoBehaviour {

	private tk2dTextMesh txtmesh ;
	private int value ;

	void Start () {
		txtmesh = GetComponent<tk2dTextMesh>() ;
	}

	void Update () {

		txtmesh.text = " "+GameManager.Instance.CurrentEnemyKilled+"/"+GameManager.Instance.TotalEnemyToKill ;
		txtmesh.Commit() ;
	}
}

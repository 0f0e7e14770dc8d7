/*
 * Every frame, rewrites and commits the attached text mesh with the current score.
 */
using UnityEngine;

public class ScoreDisplayforHUD : MonoBehaviour {
	private tk2dTextMesh txtmesh1;

	void Start () {
		txtmesh1 = GetComponent<tk2dTextMesh>();
	
	}
	
	void Update () {
		txtmesh1.text = "SCORE     "+GameManager.Instance.CurrentScore.ToString();   
		txtmesh1.Commit();
	}
}

/*
 * Every frame, labels the attached text mesh "Level " plus the currently selected stage.
 */
using UnityEngine;

public class StageNameTextScript : MonoBehaviour {
	private tk2dTextMesh txtmesh1;
	

	void Start () {
		txtmesh1 = GetComponent<tk2dTextMesh>();
	
	}

	void Update () {
		txtmesh1.text = "Level "+GameManager.Instance.CurrentSelectedStage;   
		txtmesh1.Commit();
	}
}

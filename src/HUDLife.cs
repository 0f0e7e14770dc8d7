using UnityEngine;

public class HUDLife : MonoBehaviour {
	private tk2dTextMesh txtmesh1;
	private PlayerController plc;
	
	// Use this for initialization
	void Start () {
		txtmesh1=GetComponent<tk2dTextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		txtmesh1.text=GameManager.Instance.PlayerLife.ToString();
		// tk2d text changes only appear after Commit rebuilds the mesh.
		txtmesh1.Commit ();
	}
}

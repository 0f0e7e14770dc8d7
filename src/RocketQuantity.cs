using UnityEngine;

public class RocketQuantity : MonoBehaviour {

    tk2dTextMesh txtmesh1;
    PlayerController plc;
	// Use this for initialization
	void Start () {
        txtmesh1 = GetComponent<tk2dTextMesh>();

	}
	
	// Update is called once per frame
	void Update () {
      
            // Rewritten and committed every frame so the mesh shows the latest rocket count.
            txtmesh1.text = "" + GameManager.Instance.RocketQuantity;
            txtmesh1.Commit();
        
    }
}

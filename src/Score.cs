using UnityEngine;

public class Score : MonoBehaviour
{
    tk2dTextMesh txtmesh1;
    // Use this for initialization
    void Start ()
    {
        txtmesh1 = GetComponent<tk2dTextMesh>();

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Commit is needed after each text change for tk2d to rebuild the displayed score.
        txtmesh1.text = "SCORE       :  " + GameManager.Instance.CurrentScore;
        txtmesh1.Commit();
    }
}

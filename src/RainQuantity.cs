using UnityEngine;

public class RainQuantity : MonoBehaviour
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
        // Refreshed every frame, so the label always matches the current count.
        txtmesh1.text ="" + GameManager.Instance.RainQuantity;
        txtmesh1.Commit();
    }
}

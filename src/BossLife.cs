using UnityEngine;

/// <summary>
/// Redraws the boss life as a percent every frame, for example 100 shows as "100 %".
/// </summary>
public class BossLife : MonoBehaviour
{

    tk2dTextMesh txtmesh1;
    // Use this for initialization
    void Start()
    {
        txtmesh1 = GetComponent<tk2dTextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        txtmesh1.text = GameManager.Instance.BossLife.ToString() + " %";
        txtmesh1.Commit();
    }
}

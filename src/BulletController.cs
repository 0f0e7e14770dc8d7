using UnityEngine;

public class BulletController : MonoBehaviour
{
    /// <summary>
    /// Defaults to false, so unset shots count as not enemy-fired.
    /// </summary>
    public bool isEnemyShot = false;

    public int damage = 1;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

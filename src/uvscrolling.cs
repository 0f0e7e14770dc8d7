/*
 * Scrolls the material's texture offset left, or down when isVertical is set, as Time.time times
 * -Scrollingspeed; for example, at two seconds with the default speed the offset is -40.
 */
using UnityEngine;

public class uvscrolling : MonoBehaviour
{

    public float Scrollingspeed = 20.0f;
    public bool isVertical;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float offset = Time.time * -Scrollingspeed;

        if (isVertical == true)
        {
            renderer.material.mainTextureOffset = new Vector2(0, offset);
        }

        else
        {
            renderer.material.mainTextureOffset = new Vector2(offset, 0);
        }
    }
}

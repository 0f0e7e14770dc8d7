/*
 * Moves its object left, or down when isVertical is set, by speed units per second. Once the
 * object passes resetDistance, it snaps back to initialDistance, which makes the scroll loop.
 */
using UnityEngine;

public class ObjectScrolling : MonoBehaviour
{
    public float speed;
    public float resetDistance;
    public float initialDistance;
    public bool isVertical;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        float distance = Time.deltaTime * speed;

        if (isVertical == true)
        {
            transform.Translate(Vector3.down * distance);

            if (transform.position.y < resetDistance)
            {
                transform.position = new Vector3(transform.position.x, initialDistance, transform.position.z);
            }

        }
        else if (isVertical == false)
        {
            transform.Translate(Vector3.left * distance);

            // Example: with initialDistance 20 and resetDistance -20, an object at x = -20.1 jumps
            // to x = 20 and the 0.1 overshoot is dropped.
            if (transform.position.x < resetDistance)
            {
                transform.position = new Vector3(initialDistance, transform.position.y, transform.position.z);
            }
        }
    }
}

/*
 * Sweeps the object back and forth along x at speed units per second and reverses direction once
 * its x passes leftLimit or rightLimit.
 */
using UnityEngine;

public class Horizontalmovement : MonoBehaviour {

    public float rightLimit=2.5f;
    public float leftLimit=1f;
    Vector3 movement;
    public float speed = 2.0f;

    private int direction = 1;

    // Update is called once per frame
    void Update () {

        // Overshoot past a limit is not clamped. The object turns back on the next frame.
        if (transform.position.x > rightLimit)
        {
            direction = -1;
        }
        else if (transform.position.x < leftLimit)
        {
            direction = 1;
        }
        movement = Vector3.right * direction * speed * Time.deltaTime;
        transform.Translate(movement);
    }
}

using UnityEngine;

/// <summary>
/// Spins the ball's model while enabled: GameManager enables it at the kick and BallController
/// disables it when the shot ball hits something solid.
/// </summary>
public class Rotator : MonoBehaviour
{
    public Vector3 speed = new Vector3(360, 0, 0);

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime);
    }
}

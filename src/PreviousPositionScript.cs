using UnityEngine;

/// <summary>
/// Keeps the ball's position from before each physics step, its last place on the track.
/// </summary>
public class PreviousPositionScript : MonoBehaviour
{
    public Vector3 previousPos;

    void FixedUpdate()
    {
        previousPos = transform.position;
    }
}

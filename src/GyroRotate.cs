using UnityEngine;

/// <summary>
/// Tilts the board: each frame the board keeps its downward pull of 9.8 × gravityScale, and the
/// device's tilt, read against the zero that SetZero last set, adds its horizontal part, so a full
/// tilt along one axis gives 9.8 × gravityScale on it and the pull's strength grows with the tilt.
/// </summary>
public class GyroRotate : MonoBehaviour
{
    public float gravityScale = 1;
    // Turns the calibrated zero onto flat and face up, which it is until SetZero is called.
    private Quaternion zeroRotation = Quaternion.identity;

    void Start()
    {
        // The gyroscope is off until enabled, and reads no gravity while off.
        Input.gyro.enabled = true;
    }

    void Update()
    {
        Vector3 deviceGravity = zeroRotation * Input.gyro.gravity;
        // Device x and y go to world x and z, as AccelInput maps them.
        Physics.gravity = new Vector3(deviceGravity.x, -1, deviceGravity.y) * 9.8f * gravityScale;
    }

    /// <summary>
    /// Makes the given gravity reading the new flat.
    /// </summary>
    public void SetZero(Vector3 gravity)
    {
        zeroRotation = Quaternion.FromToRotation(gravity, new Vector3(0, 0, -1));
    }
}

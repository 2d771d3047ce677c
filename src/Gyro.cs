/*
 * Locks the screen to landscape left, then turns the device gyroscope's rotation rate into
 * rotation of this object around its own right and forward axes every frame. Where no gyroscope is
 * supported, the object never moves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Gyro : MonoBehaviour {

    public float sensitivity;

    private bool gyroEnabled;
    private Gyroscope gyro;

    private GameObject container;
  
    private Quaternion rot;
    private float x;
    private float y;
    
    void Start()
    {
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        gyroEnabled = EnableGyro();
    }
    void Update()
    {
        if (gyroEnabled)
        {
            x = gyro.rotationRate.x;
            y = gyro.rotationRate.y;
            // Each frame's rotation rate is scaled by frame time and sensitivity. The rate is in
            // radians per second while RotateAround takes degrees, so sensitivity also covers that
            // unit gap.
            transform.RotateAround(transform.position, transform.right, -x * Time.deltaTime * sensitivity);
            transform.RotateAround(transform.position, transform.forward, -y * Time.deltaTime * sensitivity);
        }
    }
    public void Calibrate()
    {
        if (Input.gyro.enabled)
        {
            // This quaternion is the identity rotation with its sign flipped, so calibrating
            // resets the object to no rotation.
            transform.rotation = new Quaternion(0, 0, 0, -1);

        }
    }
    /// <summary>
    /// The gyroscope is enabled before Calibrate is called, because Calibrate does nothing while
    /// Input.gyro is disabled.
    /// </summary>
    private bool EnableGyro()
    {
        if (SystemInfo.supportsGyroscope)
        {
            gyro = Input.gyro;
            gyro.enabled = true;
            Calibrate();
            return true;
        }

        return false;
    }
}

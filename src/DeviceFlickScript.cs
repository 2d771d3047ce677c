using UnityEngine;

public class DeviceFlickScript : MonoBehaviour
{
    public Rigidbody[] rigidBodies;
    private DeviceOrientation lastOrientation;
    private int countdown;
    private int countdownMax = 20;
    public float jumpMagnitude = 600f;
    // Start is called before the first frame update
    void Start()
    {
        lastOrientation = Input.deviceOrientation;
        // The gyroscope is off until enabled, and reads no user acceleration while off.
        Input.gyro.enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // While the window is open, going FaceUp again or pressing J fires one jump and closes it;
        // otherwise the window loses one frame.
        if (countdown != 0)
        {
            if (Input.deviceOrientation == DeviceOrientation.FaceUp || Input.GetKey(KeyCode.J))
            {
                float value = 1;
                if (Input.deviceOrientation == DeviceOrientation.FaceUp)
                {
                    // Jump scales with user acceleration in g, e.g. 0.5 gives 9.8 × 0.5 × 600 =
                    // 2940.
                    value = Input.gyro.userAcceleration.magnitude;
                }
                foreach (Rigidbody body in rigidBodies)
                    {
                        //Apply an upward force scaled by the device's acceleration
                        body.AddForce(new Vector3(0, 9.8f * value * jumpMagnitude, 0));
                    }
                
                lastOrientation = Input.deviceOrientation;
                countdown = 0;
            }
            else
            {
                countdown--;
            }
        }
        // Opens a 20-frame window when the device leaves FaceUp; && binds tighter than ||, so
        // holding J opens it on any frame.
        if (countdown == 0 && lastOrientation != Input.deviceOrientation
                && lastOrientation == DeviceOrientation.FaceUp || Input.GetKey(KeyCode.J))
        {
            countdown = countdownMax;
        }
        lastOrientation = Input.deviceOrientation;
    }

}

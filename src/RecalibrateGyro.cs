/*
 * Recalibrate hands the device gyroscope's current gravity reading to the GyroRotate found at
 * Start as its new zero. It then hides this object's first child if it exists.
 */
using UnityEngine;

public class RecalibrateGyro : MonoBehaviour
{

    private GyroRotate rotateScript;
    private GameObject calibrateMessage;
    // Start is called before the first frame update
    void Start()
    {
        rotateScript = FindObjectOfType<GyroRotate>();
        calibrateMessage = transform.GetChild(0).gameObject;
    }

    public void Recalibrate()
    {
        if (Input.gyro != null)
        {
            rotateScript.SetZero(Input.gyro.gravity);
        }

        if (calibrateMessage)
        {
            calibrateMessage.SetActive(false);
        }
    }
}

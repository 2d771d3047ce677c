using UnityEngine;
using UnityEngine.UI;


public class DisplayGyro : MonoBehaviour {

    public Text text;

     void Start()
    {
        text.text = "Food";
        // The gyroscope is off until enabled, and reads no gravity while off.
        Input.gyro.enabled = true;
    }

    void Update()
    {
        // Shows the gyro gravity vector every frame, replacing the start text.
        text.text = "X: " + Input.gyro.gravity.x + "\nY: " + Input.gyro.gravity.y + "\nZ: " + Input.gyro.gravity.z;
    }
}

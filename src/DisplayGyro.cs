using UnityEngine;
using UnityEngine.UI;


public class DisplayGyro : MonoBehaviour {

    public Text text;

     void Start()
    {
        text.text = "Food";
    }

    void Update()
    {
        // Shows the gyro gravity vector every frame, replacing the start text.
        text.text = "X: " + Input.gyro.gravity.x + "\nY: " + Input.gyro.gravity.y + "\nZ: " + Input.gyro.gravity.z;
    }
}

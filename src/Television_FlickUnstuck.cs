/*
 * While the device lies face up, or J is held, keeps this object within -3.8 to 3.8 on x and -5.8
 * to 5.8 on z each frame, leaving y unchanged.
 */
using UnityEngine;

public class Television_FlickUnstuck : MonoBehaviour {


    void Start()
    {
		
	}

    void Update()
    {
        if(Input.deviceOrientation == DeviceOrientation.FaceUp || Input.GetKey(KeyCode.J))
        {
            //it is facing up
            if(transform.position.x > 3.8)
            {
                transform.position = new Vector3(3.8f, transform.position.y, transform.position.z);
            }
            else if(transform.position.x < -3.8)
            {
                transform.position = new Vector3(-3.8f, transform.position.y, transform.position.z);
            }

            // For example, (4.2, y, -6) becomes (3.8, y, -6) above and then (3.8, y, -5.8) here.
            if (transform.position.z > 5.8)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 5.8f);
            }
            else if (transform.position.z < -5.8)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -5.8f);
            }
        }
    }
}

/*
 * While the RadioTubeTrick_bool on the same object reports hasFallen, Update nudges the rotation
 * one axis at a time. Each of the quaternion's x, y and z parts above rotSpeed turns the object
 * negatively about its matching axis, and each below minus rotSpeed turns it positively. So
 * rotSpeed is both the dead band and the rate: at .1, parts within plus or minus .1 are left alone
 * and turning runs at .1 degrees per second.
 */
using UnityEngine;

public class RadioTubeTrick_PillStandInHole : MonoBehaviour
{
    private RadioTubeTrick_bool boolScript;
    private bool inHole;
    public float rotSpeed = .1f;

    private void Start()
    {
        boolScript = gameObject.GetComponent<RadioTubeTrick_bool>();
        inHole = boolScript.hasFallen;

    }

    // Update is called once per frame
    void Update()
    {
        inHole = boolScript.hasFallen;
        if (inHole)
        {
            Quaternion q = gameObject.transform.rotation;
            if(q.x > rotSpeed)
            {
                transform.Rotate(transform.right, -rotSpeed * Time.deltaTime, Space.World);
           
            }
            if (q.x < -rotSpeed)
            {
                transform.Rotate(transform.right, rotSpeed * Time.deltaTime, Space.World);
                
            }
            if (q.y > rotSpeed)
            {
                transform.Rotate(transform.up, -rotSpeed * Time.deltaTime, Space.World);
            }
            if (q.y < -rotSpeed)
            {
                transform.Rotate(transform.up, rotSpeed * Time.deltaTime, Space.World);
            }
            if (q.z > rotSpeed)
            {
                transform.Rotate(transform.forward, -rotSpeed * Time.deltaTime, Space.World);
            }
            if (q.z < -rotSpeed)
            {
                transform.Rotate(transform.forward, rotSpeed * Time.deltaTime, Space.World);

            }

        }
        
        
    }

   
}

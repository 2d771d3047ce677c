/*
 * Each frame, makes this object's Rigidbody kinematic while gravity's magnitude is under 2250 and
 * its speed is under 5, and non-kinematic otherwise.
 */
using UnityEngine;

public class Cootie_StopSliding : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Physics.gravity.magnitude < 2250f && GetComponent<Rigidbody>().velocity.magnitude < 5f)
        {
            GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            GetComponent<Rigidbody>().isKinematic = false;
        }
    }
}

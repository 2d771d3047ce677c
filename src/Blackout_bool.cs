/*
 * Once hasFallen is set, glides the object toward dest at 1.3 units per second, so a point 2.6
 * units away takes 2 seconds; isFalling is only reset in Start.
 */
using UnityEngine;

public class Blackout_bool : MonoBehaviour
{

    public bool isFalling;
    public bool hasFallen;

    public Vector3 dest;
    float speed;
    float step;

    // Use this for initialization
    void Start()
    {
        isFalling = false;
        hasFallen = false;
        speed = 1.3f;
    }

    // Update is called once per frame
    void Update()
    {
        if ( hasFallen )
        {
            step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, dest, step);
        }
        
    }
}

/*
 * Once hasFallen is set, Update slides the object toward dest and turns it about its local x and z
 * axes each frame until both angles land in a target band. With correctPosition true, the angles
 * are driven toward 0 and stop under 15 degrees. Otherwise x, unless already under 15, is driven
 * toward the 177 to 183 band and z into 170 to 190. While hasFallen is false, correctPosition is
 * forced back to false.
 */
using UnityEngine;


public class RadioTubeTrick_bool : MonoBehaviour
{
    public bool isFalling;
    public bool hasFallen;
    public bool correctPosition;
    public Vector3 dest;
    public float speed;
    public GameObject correctSide;
    public GameObject wrongSide;

    // Start is called before the first frame update
    void Start()
    {
        correctPosition = false;
        isFalling = false;
        hasFallen = false;
        // An unset or negative speed falls back to 1.3, so the default inspector value of 0 still
        // moves the object.
        if(speed <= 0)
        {
            speed = 1.3f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(hasFallen)
        {
            float moveBy = speed * Time.deltaTime;
            // MoveTowards never passes dest. At speed 1.3 and 60 frames per second, each step is
            // about .022 units.
            transform.position = Vector3.MoveTowards(transform.position, dest, moveBy);
            if(correctPosition)
            {
                
                // eulerAngles are already 0 to 360, so only 0 to 15 counts as aligned. An angle of
                // 350 takes the over-183 branch and is turned up through 360 to a small angle.
                if (!(Mathf.Abs(transform.eulerAngles.x) < 15))
                {
                    // Between 177 and 183 neither branch runs, so no turn is made on this axis
                    // there.
                    if (transform.eulerAngles.x <= 177)
                    {
                        // The base rate is 40 times speed degrees per second, which is 52 at speed
                        // 1.3. Past 60 degrees, an extra 60 times speed brings it to 130.
                        transform.Rotate(-40 * speed* (Vector3.right) * Time.deltaTime);
                        if (transform.eulerAngles.x > 60)
                        {
                            transform.Rotate(-60 * speed * (Vector3.right) * Time.deltaTime);
                        }
                    }
                    else if (transform.eulerAngles.x > 183)
                    {
                        transform.Rotate(40 * speed * (Vector3.right) * Time.deltaTime);
                        if (transform.eulerAngles.x < 240)
                        {
                            transform.Rotate(60 * speed * (Vector3.right) * Time.deltaTime);
                        }
                    }
                }
                if (!(Mathf.Abs(transform.eulerAngles.z) < 15))
                {
                    if (transform.eulerAngles.z <= 177)
                    {
                        transform.Rotate(-40 * speed * (Vector3.forward) * Time.deltaTime);
                        if (transform.eulerAngles.z > 60)
                        {
                            transform.Rotate(-60 * speed * (Vector3.forward) * Time.deltaTime);
                        }
                    }
                    else if (transform.eulerAngles.z > 183)
                    {
                        transform.Rotate(40 * speed * (Vector3.forward) * Time.deltaTime);
                        if (transform.eulerAngles.z < 240)
                        {
                            transform.Rotate(60 * speed * (Vector3.forward) * Time.deltaTime);
                        }
                    }
                }
            }
            else
            {
                
                // The turn directions here are the reverse of the branch above, carrying the angle
                // toward the 177 to 183 gap instead of 0.
                if (!(Mathf.Abs(transform.eulerAngles.x) < 15))
                {
                    if (transform.eulerAngles.x <= 177)
                    {
                        transform.Rotate(40 * speed * (Vector3.right) * Time.deltaTime);
                        if (transform.eulerAngles.x > 60)
                        {
                            transform.Rotate(60 * speed * (Vector3.right) * Time.deltaTime);
                        }
                    }
                    else if (transform.eulerAngles.x > 183)
                    {
                        transform.Rotate(-40 * speed * (Vector3.right) * Time.deltaTime);
                        if (transform.eulerAngles.x < 240)
                        {
                            transform.Rotate(-60 * speed * (Vector3.right) * Time.deltaTime);
                        }
                    }
                }

                // Aligned here means z between 170 and 190, upside down about the forward axis.
                if (!(Mathf.Abs(transform.eulerAngles.z) < 190 && Mathf.Abs(transform.eulerAngles.z) > 170))
                {
                    if (transform.eulerAngles.z <= 177)
                    {
                        transform.Rotate(40 * speed * (Vector3.forward) * Time.deltaTime);
                        if (transform.eulerAngles.z > 60)
                        {
                            transform.Rotate(60 * speed * (Vector3.forward) * Time.deltaTime);
                        }
                    }
                    else if (transform.eulerAngles.z > 183)
                    {
                        transform.Rotate(-40 * speed * (Vector3.forward) * Time.deltaTime);
                        if (transform.eulerAngles.z < 240)
                        {
                            transform.Rotate(-60 * speed * (Vector3.forward) * Time.deltaTime);
                        }
                    }
                }
            }
            
        }
        else
        {
            // A correctPosition written before hasFallen turns true is lost on the next frame.
            correctPosition = false;
        }

    }

    
}

/*
 * Keeps a fixed-size ball array; Add fills the first null slot and leaves the ball unrecorded if
 * no slot is free.
 */
using UnityEngine;

public class BallManager : MonoBehaviour
{

    public GameObject[] Balls;

    public void Add (GameObject newBall)
    {
        for ( int i = 0; i < Balls.Length; i++ )
        {
            if ( Balls[i] == null )
            {
                Balls[i] = newBall;
                break;
            }
        }
    }
}

/*
 * A Ball entering this trigger clears the scene's StartPoint flag, which StartPointVictoryScript
 * requires before it declares a win.
 */
using UnityEngine;

public class AliceInPuzzlelandTrapScript : MonoBehaviour
{

    Collider[] balls;
    public BallManager ball;
    StartPoint start;


	// Use this for initialization
	void Start()
    {
        balls = new Collider[ball.Balls.Length];
        start = FindObjectOfType<StartPoint>();
        for(int i = 0; i < ball.Balls.Length; i++)
        { balls[i] = ball.Balls[i].GetComponent<Collider>(); }        
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Ball")
        {
            // The flag turns true again only when an entry brings StartPoint's ball count back to
            // its startNumber.
            start.Startpoint = false;
        }
    }
}

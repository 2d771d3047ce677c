/*
 * Shows the object named "Respawn" whenever the BallManager's Balls array, read once in Start, is
 * empty, and hides it otherwise, checking every frame.
 */
using UnityEngine;

public class FlipMessage : MonoBehaviour {

    //controls the Flip Message state
    public GameObject message;
    public GameObject BallManager;

    private BallManager bm;

    private GameObject[] balls;

    void Start()
    {
        // Overrides whatever was assigned to message in the inspector.
        message = GameObject.Find("Respawn");
        bm = BallManager.GetComponent<BallManager>();
        balls = bm.Balls;
    }

    void Update()
    {
        if(balls.Length == 0)
        {
            message.SetActive(true);
        }
        else
        {
            message.SetActive(false);
        }
        Debug.Log("flip");
    }
}

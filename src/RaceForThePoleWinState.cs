/*
 * Stops the ball and moves it onto the object named Trigger.
 */
using UnityEngine;

public class RaceForThePoleWinState : MonoBehaviour
{
    private Rigidbody ball;
    private GameObject trigger;
    private Vector3 zeroOut;
    // Start is called before the first frame update
    void Start()
    {
        // FindObjectOfType returns one Rigidbody. This is the ball only if no other Rigidbody
        // exists in the scene.
        ball = FindObjectOfType<Rigidbody>();
        trigger = GameObject.Find("Trigger");
        zeroOut = new Vector3(0, 0, 0);
    }
    public void RunWinState()
    {
        ball.velocity = zeroOut;
        ball.transform.position = trigger.transform.position;
    }
}

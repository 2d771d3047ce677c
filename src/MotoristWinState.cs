/*
 * Moves the single Ball-tagged object to 0.7 units above the single Goal-tagged object.
 */
using UnityEngine;

public class MotoristWinState : MonoBehaviour
{
    private GameObject ball;
    private GameObject goal;
    // Start is called before the first frame update
    void Start()
    {
        ball = GameObject.FindGameObjectWithTag("Ball");
        goal = GameObject.FindGameObjectWithTag("Goal");
    }
    public void RunWinState()
    {
        // DontGoThroughThings is switched off before the teleport and is not switched back on
        // here.
        ball.GetComponent<DontGoThroughThings>().enabled = false;
        ball.transform.position = new Vector3(goal.transform.position.x, goal.transform.position.y + 0.7f, goal.transform.position.z);
    }
}

/*
 * Stacks every ball on the single Goal-tagged object, one unit above its position. All balls get
 * the same point.
 */
using UnityEngine;

public class RabbitsInCorn_Solve : MonoBehaviour
{
    private GameObject[] balls;
    private GameObject goal;

    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
        goal = GameObject.FindGameObjectWithTag("Goal");
    }

    public void RunWinState()
    {
        foreach(GameObject ball in balls)
        {
            ball.transform.position = new Vector3(goal.transform.position.x, goal.transform.position.y+1, goal.transform.position.z);
        }
    }
}

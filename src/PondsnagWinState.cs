/*
 * Places each Ball-tagged object half a unit above a Goal-tagged object with the same index. The
 * tag lookups run once in Start and need at least as many goals as balls.
 */
using UnityEngine;

public class PondsnagWinState : MonoBehaviour
{
    private GameObject[] balls;
    private GameObject[] goals;

    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
        goals = GameObject.FindGameObjectsWithTag("Goal");
    }
    public void RunWinState()
    {    
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].transform.position = new Vector3(goals[i].transform.position.x, goals[i].transform.position.y + 0.5f, goals[i].transform.position.z);
        }
    }
}

/*
 * Moves each Ball-tagged object exactly onto the Goal-tagged object with the same index, which
 * requires at least as many goals as balls.
 */
using UnityEngine;

public class QuintupletsWinState : MonoBehaviour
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
            balls[i].transform.position = goals[i].transform.position;
        }
    }
}

/*
 * Snaps each Ball-tagged object onto a Goal-tagged object paired with it by array index, then
 * makes it kinematic so physics leaves it there.
 */
using UnityEngine;

public class HKCherryWinState : MonoBehaviour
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
            // The pairing follows the order the tag lookups return, and it needs at least as many
            // goals as balls.
            balls[i].transform.position = goals[i].transform.position;
            balls[i].GetComponent<Rigidbody>().isKinematic = true;
        }
    }
}

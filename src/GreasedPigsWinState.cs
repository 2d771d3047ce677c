/*
 * When RunWinState is called, moves every Ball-tagged object onto the single Goal-tagged object,
 * half a unit above it. Both lookups happen once in Start, so objects created later are not moved.
 */
using UnityEngine;

public class GreasedPigsWinState : MonoBehaviour
{
    private GameObject[] balls;
    private GameObject goals;
    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
        goals = GameObject.FindGameObjectWithTag("Goal");
    }
    public void RunWinState()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].transform.position = new Vector3(goals.transform.position.x, goals.transform.position.y + 0.5f, goals.transform.position.z);
        }
    }
}

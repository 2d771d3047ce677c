using UnityEngine;

public class RainbowWinState : MonoBehaviour
{
    public GameObject[] balls;
    public GameObject[] goals;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void RunWinState()
    {
        // Pairs by inspector order, so goals must be at least as long as balls.
        for (int i = 0; i < balls.Length; i++)
        {
            Vector3 goalPos = goals[i].transform.position; //Where the goal is
            goalPos.y = balls[i].transform.position.y; //Keeps the Y value the same so they don't ground out on the track
            balls[i].transform.position = goalPos;
        }
    }
}

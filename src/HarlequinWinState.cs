/*
 * Places each ball in a goal that matches its IsCorrectSizeScript size. Size-1 balls fill
 * smallGoals in order and size-2 balls fill largeGoals in order. Each ball keeps its goal's x and
 * z, but its y is set to 0.
 */
using UnityEngine;

public class HarlequinWinState : MonoBehaviour
{
    private GameObject[] balls;
    public GameObject[] smallGoals;
    public GameObject[] largeGoals;
    private int small;
    private int large;
    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }
    public void RunWinState()
    {
        // The counters are reset at the start of every call, so repeated calls fill the goals from
        // the first slot again.
        small = 0;
        large = 0;
        foreach (GameObject ball in balls)
        {
            // A ball whose size is neither 1 nor 2 is left where it is.
            if (ball.GetComponent<IsCorrectSizeScript>().size == 1)
            {
                ball.transform.position = new Vector3(smallGoals[small].transform.position.x, 0, smallGoals[small].transform.position.z);
                small++;
            }
            else if (ball.GetComponent<IsCorrectSizeScript>().size == 2)
            {
                Debug.Log("Large: " + large);
                ball.transform.position = new Vector3(largeGoals[large].transform.position.x, 0, largeGoals[large].transform.position.z);
                large++;
            }
        }
    }
}

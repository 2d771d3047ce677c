/*
 * Sends each ball to a goal of its BallType colour, filling redGoals and greenGoals in order, with
 * its rotation cleared.
 */
using UnityEngine;

public class PigybakWinState : MonoBehaviour
{
    private GameObject[] balls;
    public GameObject[] redGoals;
    public GameObject[] greenGoals;
    private int redNumber;
    private int greenNumber;
    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }
    public void RunWinState()
    {
        redNumber = 0;
        greenNumber = 0;
        foreach(GameObject ball in balls)
        {
            // The rotation is reset before the type check, so balls of other types are
            // straightened even though they are not moved.
            ball.transform.eulerAngles = Vector3.zero;
            // Only "Red" and "Green" are moved. Each goal array must be at least as long as the
            // number of balls of that colour.
            switch (ball.GetComponent<BallType>().type)
            {
                case "Red":
                    {
                        ball.transform.position = redGoals[redNumber].transform.position;
                        redNumber++;
                        break;
                    }
                case "Green":
                    {
                        ball.transform.position = greenGoals[greenNumber].transform.position;
                        greenNumber++;
                        break;
                    }
            }
        }
    }
}

/*
 * Sends each ball to the goal object named after its BallType colour.
 */
using UnityEngine;

public class PussInCornerWinState : MonoBehaviour
{
    private GameObject[] balls;

    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }
    public void RunWinState()
    {
        foreach (GameObject ball in balls)
        {
            // The goal is found by name on every call. GameObject.Find only sees active objects,
            // so each "Goal (Colour)" must exist and be active, or reading its transform throws.
            // Types other than the four listed are skipped.
            switch (ball.GetComponent<BallType>().type)
            {
                case "Red":
                    {
                        ball.transform.position = GameObject.Find("Goal (Red)").transform.position;
                        break;
                    }
                case "Green":
                    {
                        ball.transform.position = GameObject.Find("Goal (Green)").transform.position;
                        break;
                    }
                case "Blue":
                    {
                        ball.transform.position = GameObject.Find("Goal (Blue)").transform.position;
                        break;
                    }
                case "Yellow":
                    {
                        ball.transform.position = GameObject.Find("Goal (Yellow)").transform.position;
                        break;
                    }
            }
        }
    }
}

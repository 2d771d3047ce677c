/*
 * Places each disc just beside the goal of its BallType colour, then straightens the spinner. The
 * goal field only holds the goal for the current disc and is overwritten each time through the
 * loop.
 */
using UnityEngine;

public class TurnstileWinState : MonoBehaviour
{
    private GameObject[] discs;
    private GameObject spinner;
    private GameObject goal;
    // Start is called before the first frame update
    void Start()
    {
        discs = GameObject.FindGameObjectsWithTag("Ball");
        spinner = GameObject.Find("Spinner");
    }
    public void RunWinState()
    {
        foreach(GameObject go in discs)
        {
            // Each colour is offset 1.5 units along a different direction: Red +z, Blue +x, Black
            // −z, Green −x. For example, RedGoal at (2, 0, 3) puts the red disc at (2, 0, 4.5).
            switch(go.GetComponent<BallType>().type)
            {
                case "Red":
                    {
                        goal = GameObject.Find("RedGoal");
                        go.transform.position = new Vector3(goal.transform.position.x, goal.transform.position.y, goal.transform.position.z + 1.5f);
                        break;
                    }
                case "Blue":
                    {
                        goal = GameObject.Find("BlueGoal");
                        go.transform.position = new Vector3(goal.transform.position.x + 1.5f, goal.transform.position.y, goal.transform.position.z);
                        break;
                    }
                case "Black":
                    {
                        goal = GameObject.Find("BlackGoal");
                        go.transform.position = new Vector3(goal.transform.position.x, goal.transform.position.y, goal.transform.position.z - 1.5f);
                        break;
                    }
                case "Green":
                    {
                        goal = GameObject.Find("GreenGoal");
                        go.transform.position = new Vector3(goal.transform.position.x - 1.5f, goal.transform.position.y, goal.transform.position.z);
                        break;
                    }
            }    
        }
        // The spinner's rotation is reset once, after all the discs have been placed.
        spinner.transform.eulerAngles = Vector3.zero;
    }
}

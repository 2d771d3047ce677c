/*
 * Replaces all current balls with one mercury prefab dropped at height 3 above the object named
 * Goal.
 */
using UnityEngine;

public class QuicksilverWinState : MonoBehaviour
{
    private GameObject[] balls;
    public GameObject mercury;
    private GameObject goal;
    // Start is called before the first frame update
    void Start()
    {
        goal = GameObject.Find("Goal");
    }
    public void RunWinState()
    {
        // Found at call time, so this catches every Ball present. Destroy takes effect at the end
        // of the frame.
        balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach(GameObject ball in balls)
        {
            Destroy(ball);
        }
        Instantiate(mercury, new Vector3(goal.transform.position.x, 3, goal.transform.position.z), Quaternion.identity);
    }
}

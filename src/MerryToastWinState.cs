/*
 * Puts each ball into a cup of its BallType colour, filling redCups and yellowCups in order, and
 * lays every ball on its side.
 */
using UnityEngine;

public class MerryToastWinState : MonoBehaviour
{
    private GameObject[] balls;
    public GameObject[] redCups;
    public GameObject[] yellowCups;
    private int filledReds;
    private int filledYellows;
    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }
    public void RunWinState()
    {
        // The fill counters start from zero on each call, so repeated calls reuse the same cups.
        filledReds = 0;
        filledYellows = 0;
        for (int i = 0; i < balls.Length; i++)
        {
            // Only "Red" and "Yellow" are placed. Each colour's array needs as many cups as there
            // are balls of that colour.
            switch (balls[i].GetComponent<BallType>().type)
            {
                case "Red":
                    {
                        balls[i].transform.position = new Vector3(redCups[filledReds].transform.position.x, redCups[filledReds].transform.position.y, redCups[filledReds].transform.position.z);
                        filledReds++;
                        break;
                    }
                case "Yellow":
                    {
                        balls[i].transform.position = new Vector3(yellowCups[filledYellows].transform.position.x, yellowCups[filledYellows].transform.position.y, yellowCups[filledYellows].transform.position.z);
                        filledYellows++;
                        break;
                    }
            }
            
            // This runs for every ball, including types that matched neither case, so those balls
            // are rotated but not moved.
            balls[i].transform.eulerAngles = new Vector3(0, 0, 90);

        }
    }
}

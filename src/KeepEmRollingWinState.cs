/*
 * Solves the level by index pairing: each ball goes one unit above its matching ball goal, and
 * each rod goes half a unit above its matching rod goal.
 */
using UnityEngine;

public class KeepEmRollingWinState : MonoBehaviour
{
    public GameObject[] balls;
    public GameObject[] ballGoals;
    public GameObject[] rods;
    public GameObject[] rodGoals;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void RunWinState()
    {
        // ballGoals and rodGoals must be at least as long as balls and rods.
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].transform.position = new Vector3(ballGoals[i].transform.position.x, ballGoals[i].transform.position.y+1, ballGoals[i].transform.position.z);
        }
        for(int i = 0; i < rods.Length; i++)
        {
            // The rod copies only its yaw, taken from the first entry of its goal's GoalCollider
            // yRotations, and keeps its own x and z rotation. Every rod goal therefore needs a
            // GoalCollider with at least one rotation.
            rods[i].transform.eulerAngles = new Vector3(rods[i].transform.eulerAngles.x, rodGoals[i].GetComponent<GoalCollider>().yRotations[0], rods[i].transform.eulerAngles.z);
            rods[i].transform.position = new Vector3(rodGoals[i].transform.position.x, rodGoals[i].transform.position.y + 0.5f, rodGoals[i].transform.position.z);
        }
    }
}

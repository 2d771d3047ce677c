/*
 * Start caches the Ball- and Goal-tagged objects; RunWinState sets ball i 0.6 units above goal i,
 * pairing them only by search order, so there must be at least as many goals as balls.
 */
using UnityEngine;

public class BlackoutWinState : MonoBehaviour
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
			balls[i].transform.position = new Vector3(goals[i].transform.position.x, goals[i].transform.position.y + .6f, goals[i].transform.position.z);
		}
    }
}

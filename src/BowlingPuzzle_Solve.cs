/*
 * Start caches Ball- and Goal-tagged objects; RunWinState places ball i half a unit above goal i,
 * paired by search order, which needs at least as many goals as balls.
 */
using UnityEngine;

public class BowlingPuzzle_Solve : MonoBehaviour
{
  public GameObject prefab;
  GameObject[] goals;
  GameObject[] balls;

	// Start is called before the first frame update
	void Start()
  {
    goals = GameObject.FindGameObjectsWithTag("Goal");
    balls = GameObject.FindGameObjectsWithTag("Ball");
  }

  public void RunWinState()
  {
		for (int i = 0; i < balls.Length; i++)
		{
			balls[i].transform.position = new Vector3(goals[i].transform.position.x, goals[i].transform.position.y + .5f, goals[i].transform.position.z);
		}
	}
}

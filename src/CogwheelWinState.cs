/*
 * Start caches Ball- and Goal-tagged objects; RunWinState moves ball i exactly onto goal i, paired
 * by search order, needing at least as many goals as balls.
 */
using UnityEngine;

public class CogwheelWinState : MonoBehaviour
{
  GameObject[] balls;
  GameObject[] goals;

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
			balls[i].transform.position = goals[i].transform.position;
		}
	}
}

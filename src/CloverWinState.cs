using UnityEngine;

/// <summary>
/// Ring i moves over goal i at its own height; more rings than goals throws.
/// </summary>
public class CloverWinState : MonoBehaviour
{
  private GameObject[] rings;
  private GameObject[] goals;

  // Start is called before the first frame update
  void Start()
  {
    rings = GameObject.FindGameObjectsWithTag("Ring");
    goals = GameObject.FindGameObjectsWithTag("Goal");
  }

  public void RunWinState()
  {
    for (int i = 0; i < rings.Length; i++)
    {
      Vector3 goal = goals[i].transform.position;
      goal.y = rings[i].transform.position.y;       // don't want to change height!
      rings[i].transform.position = goal;
      rings[i].transform.eulerAngles = Vector3.zero;
    }
		
	}
}

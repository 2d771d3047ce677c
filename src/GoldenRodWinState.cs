/*
 * Start caches the Ball-tagged objects; RunWinState lays each rod by its BallType type, rod1 to
 * rod5, along x = 0 at height 0.25 with z running from -2.3 to 1.7, every one turned 90 degrees
 * about z.
 */
using UnityEngine;

public class GoldenRodWinState : MonoBehaviour
{
  private GameObject[] rods;

  // Start is called before the first frame update
  void Start()
  {
    rods = GameObject.FindGameObjectsWithTag("Ball");
  }

  public void RunWinState()
  {
    foreach (GameObject rod in rods)
    {
      switch (rod.GetComponent<BallType>().type)
      {
        case "rod1":
          rod.transform.position = new Vector3(0f, 0.25f, -2.3f);
          rod.transform.eulerAngles = new Vector3(0, 0, 90);
          break;
        case "rod2":
          rod.transform.position = new Vector3(0f, 0.25f, -1.2f);
          rod.transform.eulerAngles = new Vector3(0, 0, 90);
          break;
        case "rod3":
          rod.transform.position = new Vector3(0f, 0.25f, 0f);
          rod.transform.eulerAngles = new Vector3(0, 0, 90);
          break;
        case "rod4":
          rod.transform.position = new Vector3(0f, 0.25f, 0.8f);
          rod.transform.eulerAngles = new Vector3(0, 0, 90);
          break;
        case "rod5":
          rod.transform.position = new Vector3(0f, 0.25f, 1.7f);
          rod.transform.eulerAngles = new Vector3(0, 0, 90);
          break;
        // A rod of any other type logs and stays put; two rods with the same type land on the same
        // spot.
        default:
          Debug.Log("Error");
          break;
      }
    }
  }
}

/*
 * Start caches the Ball-tagged objects; RunWinState lays the first nine, in search order, on a 3
 * by 3 grid at height 0, with columns x = -0.77, 0.05, 0.66 and rows z = 4.5, 3.7, 3, so at least
 * nine must exist.
 */
using UnityEngine;

public class DovecoteWinState : MonoBehaviour
{
    GameObject[] balls;

    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }

    public void RunWinState()
    {
        balls[0].transform.position = new Vector3(-0.77f, 0, 4.5f);
        balls[1].transform.position = new Vector3(-0.77f, 0, 3.7f);
        balls[2].transform.position = new Vector3(-0.77f, 0, 3f);
        balls[3].transform.position = new Vector3(0.05f, 0, 4.5f);
        balls[4].transform.position = new Vector3(0.05f, 0, 3.7f);
        balls[5].transform.position = new Vector3(0.05f, 0, 3f);
        balls[6].transform.position = new Vector3(0.66f, 0, 4.5f);
        balls[7].transform.position = new Vector3(0.66f, 0, 3.7f);
        balls[8].transform.position = new Vector3(0.66f, 0, 3f);
    }
}

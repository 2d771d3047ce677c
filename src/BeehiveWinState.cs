/*
 * Start caches the Ball-tagged objects; RunWinState moves the last three in search order to fixed
 * points at x = -1.5, 0 and 1.5, so at least three must exist.
 */
using UnityEngine;

public class BeehiveWinState : MonoBehaviour
{
    private GameObject[] bees;
    // Start is called before the first frame update
    void Start()
    {
        bees = GameObject.FindGameObjectsWithTag("Ball");
    }

    public void RunWinState()
    {
        bees[bees.Length - 1].transform.position = new Vector3(-1.5f, -1f, 6.5f);
        bees[bees.Length - 2].transform.position = new Vector3(0f, -1f, 6.5f);
        bees[bees.Length - 3].transform.position = new Vector3(1.5f, -1f, 6.5f);
    }
}

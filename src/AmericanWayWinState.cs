/*
 * Start caches the Ball-tagged objects and every Holding3Script; RunWinState moves the first three
 * balls, in search order, onto the first goal found and all later balls onto the second, so more
 * than three balls needs two goals.
 */
using UnityEngine;

public class AmericanWayWinState : MonoBehaviour
{
    GameObject[] spheres;
    Holding3Script[] goals;

    // Start is called before the first frame update
    void Start()
    {
        spheres = GameObject.FindGameObjectsWithTag("Ball");
        goals = FindObjectsOfType<Holding3Script>();
    }

    public void RunWinState()
    {
        for(int i = 0; i < spheres.Length; i++)
        {
            if (i < 3)
            {
                spheres[i].transform.position = goals[0].transform.position;
            }
            else
            {
                spheres[i].transform.position = goals[1].transform.position;
            }
        }
    }
}

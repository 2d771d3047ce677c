/*
 * On each E press, spawns a fresh copy of prefab at the prefab's own position with physics on and
 * registers it with the BallManager. It does so only if no active ball in the manager is still
 * unfallen.
 */
using UnityEngine;

public class BowlingPuzzle_CreateBall : MonoBehaviour
{

    GameObject[] balls;
    public GameObject prefab;
    GameObject obj;
    public GameObject BallManager;

    bool canAdd = true;

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown("e"))
        {
            balls = BallManager.GetComponent<BallManager>().Balls;
            canAdd = true;
            foreach (GameObject b in balls)
            {
                // An empty slot is passed over, as BlackoutVictoryScript leaves it to be filled.
                if (b != null && b.GetComponent<Blackout_bool>().hasFallen == false && b.gameObject.activeInHierarchy)
                {
                    canAdd = false;
                }
            }

            if (canAdd)
            {
                // Each drop is a new instance; when no slot is free, Add leaves it unregistered.
                obj = Instantiate(prefab, prefab.transform.position, Quaternion.identity);
                obj.GetComponent<Rigidbody>().isKinematic = false;
                obj.SetActive(true);
                BallManager.GetComponent<BallManager>().Add(obj);
            }
        }
    }
}

/*
 * Shows a top-left hint to press E for as long as no active, unfallen ball remains, the same test
 * BowlingPuzzle_CreateBall applies before spawning.
 */
using UnityEngine;

public class BowlingPuzzle_DisplayInstructions : MonoBehaviour
{

    GameObject[] balls;
    bool display;

    public GameObject BallManager;

    void Start()
    {
        // The array reference is cached once, so balls added to it later still count.
        balls = BallManager.GetComponent<BallManager>().Balls;
    }

    void Update()
    {
        
        display = true;

        // An empty slot is passed over, as BlackoutVictoryScript leaves it to be filled.
        foreach (GameObject b in balls)
        {
            if ( b != null && b.GetComponent<Blackout_bool>().hasFallen == false && b.gameObject.activeInHierarchy)
            {
                display = false;
            }
        }
    }

    void OnGUI()
    {
        if (display)
        {
            GUI.Box(new Rect(0, 0, 120, 50), "Press 'E' to drop\na new ball.");
        }
    }
}

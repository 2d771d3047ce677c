/*
 * Checks, only when CheckVictory is called, whether every RadioTubeTrick_FallingPill in the scene
 * has isPillInHole. If so, it opens the victory screen with the seconds since Start.
 */
using UnityEngine;

public class CanYouFeed_Victory : MonoBehaviour
{

    GameObject victoryScreen;
    GameObject infoText;

    float startTime;
    RadioTubeTrick_FallingPill[] holes;
    OpenGames og;
    GameObject universalUI;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        // An empty result would make the first call a win, since the loop never clears the flag.
        holes = FindObjectsOfType<RadioTubeTrick_FallingPill>();
        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find( "UniversalUI" );
        
    }

    public void CheckVictory()
    {
        if (!enabled)
        {
            return;
        }
        bool victory = true;
        foreach( RadioTubeTrick_FallingPill h in holes )
        {
            if ( !h.isPillInHole )
            {
                victory = false;
                // One empty hole decides the result, so the rest are skipped.
                break;
            }
        }


        if ( victory == true )
        {
            victoryScreen = universalUI.transform.GetChild( OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name] ).GetChild( 5 ).gameObject;
            infoText = victoryScreen.transform.GetChild( 2 ).gameObject;
            // For example, Start at 3.0 s and the winning call at 63.0 s records 60.
            infoText.GetComponent<GetPuzzleNameScript>().record = Time.time - startTime;
            victoryScreen.SetActive( true );
            // Disabled, which the check above reads, so later calls win no more.
            enabled = false;
        }
    }
}

/*
 * Wins once every slot of the BallManager's Balls array holds a ball whose Blackout_bool has
 * hasFallen set, and the array is exactly requiredSpheresInPlace long. It then shows the victory
 * screen with the seconds since Start and disables itself.
 */
using UnityEngine;

public class BlackoutVictoryScript : MonoBehaviour
{

    GameObject[] balls;
    public int requiredSpheresInPlace = 8;
    GameObject victoryScreen;
    GameObject infoText;

    public GameObject BallManager;

    float startTime;
    bool gameOver;

    OpenGames og;
    GameObject universalUI;

    // Use this for initialization
    void Start()
    {
        // Holds the manager's array itself, not a copy, so slots filled later by Add are seen
        // here.
        balls = BallManager.GetComponent<BallManager>().Balls;
        startTime = Time.time;
        gameOver = false;
        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find("UniversalUI");
    }

    // Update is called once per frame
    void Update()
    {
        gameOver = true;

        foreach(GameObject b in balls)
        {
            // An empty slot blocks the win just as an unfallen ball does.
            if (b == null || b.GetComponent<Blackout_bool>().hasFallen == false )
            { gameOver = false; }
        }

        // Length counts slots, not filled balls, so the default of 8 needs an 8-slot array.
        if ( gameOver == true && balls.Length == requiredSpheresInPlace)
        {
            float elapsedTime = Time.time - startTime;
            victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
            infoText = victoryScreen.transform.GetChild(2).gameObject;
            infoText.GetComponent<GetPuzzleNameScript>().record = elapsedTime; //adding puzzle records
            victoryScreen.SetActive(true);
            this.enabled = false;
        }
    }
}

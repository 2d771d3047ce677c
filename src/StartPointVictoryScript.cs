/*
 * Wins when the StartPoint flag is true, every active Ball-tagged object has hasFallen set, and
 * exactly requiredSpheresInPlace such objects exist. It then shows the victory screen with the
 * seconds since Start and disables itself.
 */
using UnityEngine;

public class StartPointVictoryScript : MonoBehaviour
{

    GameObject[] balls;
    public int requiredSpheresInPlace = 8;
    GameObject victoryScreen;
    GameObject infoText;
    StartPoint start;
    OpenGames og;
    GameObject universalUI;

    float startTime;
    bool gameOver;

    // Use this for initialization
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
        start = FindObjectOfType<StartPoint>();
        startTime = Time.time;
        gameOver = false;

        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find("UniversalUI");
    }

    // Update is called once per frame
    void Update()
    {
        gameOver = true;
        // Searched again each frame so that spawned or removed balls count; each one must carry
        // Blackout_bool.
        balls = GameObject.FindGameObjectsWithTag("Ball");
        foreach (GameObject b in balls)
        {
            if (b.GetComponent<Blackout_bool>().hasFallen == false)
            { gameOver = false; }           
        }

        // With the default of 8, seven fallen balls do not win, and neither do eight with the
        // start flag cleared by the trap.
        if (start.Startpoint == true && gameOver == true && balls.Length == requiredSpheresInPlace)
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

/*
 * Waits until every Holding3Script in the scene has inGoal set, which takes three near-still balls
 * in each. It then opens the victory screen with the seconds since Start and disables itself so
 * this happens once.
 */
using UnityEngine;

public class AmericanWayVictory : MonoBehaviour
{

    public Holding3Script[] goals;
    bool win;
    GameObject victoryScreen;
    GameObject infoText;

    float startTime;
    OpenGames og;
    GameObject universalUI;

    // Use this for initialization
    void Start()
    {

        goals = FindObjectsOfType<Holding3Script>();
        startTime = Time.time;

        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find("UniversalUI");
    }

    // Update is called once per frame
    void Update()
    {
        win = true;
        foreach (Holding3Script g in goals)
        {
            if (!g.inGoal)
            {
                win = false;
                // One holder short of its goal settles the frame, so the rest need not be checked.
                break;
            }

        }

        if (win == true)
        {
            float elapsedTime = Time.time - startTime;
            // The victory screen is found from the active scene's name through
            // OpenGames.loadScreenFlip.
            victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
            infoText = victoryScreen.transform.GetChild(2).gameObject;
            infoText.GetComponent<GetPuzzleNameScript>().record = elapsedTime; //adding puzzle records
            victoryScreen.SetActive(true);
            this.enabled = false;
        }
    }
}

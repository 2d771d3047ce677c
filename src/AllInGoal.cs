/*
 * Declares victory on the first frame that every GoalCollider in the scene reports isInGoal. It
 * then shows the victory screen with the seconds elapsed since Start and disables itself.
 */
using UnityEngine;

public class AllInGoal : MonoBehaviour
{

    public GoalCollider[] goals;
    bool win;
    GameObject victoryScreen;
    GameObject infoText;

    float startTime;
    OpenGames og;
    GameObject universalUI;

    // Use this for initialization
    void Start()
    {
        // The inspector array is replaced by a scene search; if none are found, the loop leaves
        // win true and victory comes on the first frame.
        goals = FindObjectsOfType<GoalCollider>();
        startTime = Time.time;

        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find("UniversalUI");
    }

    // Update is called once per frame
    void Update()
    {
        win = true;
        foreach (GoalCollider g in goals)
        {
            if (!g.isInGoal)
            {
                win = false;
            }
        }

        if (win == true)
        {
            // Timed from Start: Start at 12.0 s and a win at 47.5 s records 35.5.
            float elapsedTime = Time.time - startTime;
            victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
            infoText = victoryScreen.transform.GetChild(2).gameObject;
            infoText.GetComponent<GetPuzzleNameScript>().record = elapsedTime; //adding puzzle records
            victoryScreen.SetActive(true);
            this.enabled = false;
        }
    }
}

/*
 * Decides the win for this puzzle when a hole calls CheckVictory. Every hole found at Start must
 * hold a pill, and no Pill on ballManager.Balls may be upside down. A scene without holes passes
 * the first test at once. On a win, the time since Start is written as the record and the screen
 * is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RadioTubeTrick_Victory : MonoBehaviour
{
    public BallManager ballManager;
    public GameObject victoryScreen;
    public GameObject infoText;

    private GetPuzzleNameScript getPuzzleNameScript;
    private float startTime;
    private RadioTubeTrick_FallingPill[] holes;
    private bool areAllPillsInHoles;
    private bool areAllBallsRightSideUp;
    private OpenGames og;
    private GameObject universalUI;

    // Start is called before the first frame update
    void Start()
    {
        startTime = Time.time;
        holes = FindObjectsOfType<RadioTubeTrick_FallingPill>();
        og = FindObjectOfType<OpenGames>();
        universalUI = GameObject.Find("UniversalUI");
    }

    public void CheckVictory()
    {
        if (!this.enabled)
        {
            return;
        }
        foreach (RadioTubeTrick_FallingPill hole in holes)
        {
           if(!hole.isPillInHole)
            {
                return;
            }
        }

        foreach (GameObject ball in ballManager.Balls)
        {
            if(ball.GetComponent<Pill>().isUpsideDown)
            {
                return;
            }
        }

        // The screen is looked up again, replacing any inspector value. It is child 5 of the
        // UniversalUI child that OpenGames.loadScreenFlip assigns to the active scene's name.
        victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
        infoText = victoryScreen.transform.GetChild(2).gameObject;
        infoText.GetComponent<GetPuzzleNameScript>().record = Time.time - startTime;
        victoryScreen.SetActive(true);

        // Disabled, which the check above reads, so later checks cannot show the screen or
        // overwrite the record again.
        this.enabled = false;
    }
}

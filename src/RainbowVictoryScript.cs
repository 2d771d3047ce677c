using UnityEngine;
using UnityEngine.SceneManagement;

public class RainbowVictoryScript : MonoBehaviour
{

    GoalCollider[] goals;
    public GameObject victoryScreen;
    public GameObject infoText;
    float startTime;
    bool gameOver;
    // Start is called before the first frame update
    void Start()
    {
        goals = GetComponentsInChildren<GoalCollider>();
        startTime = Time.time;
        gameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; any goal without a ball resets it to false.
        gameOver = true;
        foreach (GoalCollider g in goals) {
            if (!g.isInGoal)
            {
                gameOver = false;
            }
        }
        
        // Once all goals fill, the record is set and the screen shown once; disabling stops these
        // checks.
        if (gameOver)
        {
            float time = Time.time - startTime;
            infoText.GetComponent<GetPuzzleNameScript>().record = time;
            victoryScreen.SetActive(true) ;
            this.enabled = false;
        }

    }
}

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
        
        // Stays true once all goals fill, so the record keeps being rewritten with a growing time
        // each frame.
        if (gameOver)
        {
            float time = Time.time - startTime;
            infoText.GetComponent<GetPuzzleNameScript>().record = time;
            victoryScreen.SetActive(true) ;
        }

    }
}

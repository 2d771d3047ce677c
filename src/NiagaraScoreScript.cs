using UnityEngine;

/// <summary>
/// The Niagara basin: counts the balls that reach it and shows the victory screen once the score
/// reaches winningScore.
/// </summary>
public class NiagaraScoreScript : MonoBehaviour
{
    public int score;
    public int winningScore = 5;
    private float startTime;
    private GameObject universalUI;

    void Start()
    {
        startTime = Time.time;
        universalUI = GameObject.Find("UniversalUI");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            score++;
        }
    }

    void Update()
    {
        if (score >= winningScore)
        {
            float elapsedTime = Time.time - startTime;
            GameObject victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
            victoryScreen.transform.GetChild(2).GetComponent<GetPuzzleNameScript>().record = elapsedTime;
            victoryScreen.SetActive(true);
            this.enabled = false;
        }
    }
}

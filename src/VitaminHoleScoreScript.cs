using UnityEngine;

/// <summary>
/// A hole of the Vitamin puzzle. The puzzle's score, the pills in all its holes, is its record:
/// each change is handed to the victory screen's results text.
/// </summary>
public class VitaminHoleScoreScript : MonoBehaviour
{
    public int score;

    public void EditScore(int change)
    {
        score += change;
        int totalScore = 0;
        foreach (VitaminHoleScoreScript hole in FindObjectsOfType<VitaminHoleScoreScript>())
        {
            totalScore += hole.score;
        }
        GameObject universalUI = GameObject.Find("UniversalUI");
        if (universalUI)
        {
            GameObject victoryScreen = universalUI.transform.GetChild(OpenGames.loadScreenFlip[UnityEngine.SceneManagement.SceneManager.GetActiveScene().name]).GetChild(5).gameObject;
            victoryScreen.transform.GetChild(2).GetComponent<GetPuzzleNameScript>().record = totalScore;
        }
    }
}

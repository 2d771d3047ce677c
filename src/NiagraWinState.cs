/*
 * Sends every ball to one fixed location and sets the level's score to 5.
 */
using UnityEngine;

public class NiagraWinState : MonoBehaviour
{
    private Vector3 location1;
    private Vector3 location2;
    private GameObject[] balls;
    // Start is called before the first frame update
    void Start()
    {
        location1 = new Vector3(7.51f, -1.9f, 7.50f);
        location2 = new Vector3(-5.39f, -1.09f, -8.91f);
    }
    public void RunWinState()
    {
        // The balls are looked up at call time, so balls that exist only after Start are included.
        balls = GameObject.FindGameObjectsWithTag("Ball");
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].transform.position = location2;
        }
        // This writes the score on the first NiagaraScoreScript returned. At least one must exist
        // in the scene.
        FindObjectsOfType<NiagaraScoreScript>()[0].score = 5;
    }
}

using UnityEngine;

public class PigsInCloverWinState : MonoBehaviour
{
    private GameObject[] balls;

    // Start is called before the first frame update
    void Start()
    {
        balls = GameObject.FindGameObjectsWithTag("Ball");
    }
    public void RunWinState()
    {
        foreach (GameObject ball in balls)
        {
            // All balls go to the one fixed point (0, 1, 2).
            ball.transform.position = new Vector3(0, 1.0f, 2.0f);
        }
    }
}

/*
 * Holds the inspector-assigned balls at their matching goals by index, with gravity turned off so
 * they do not fall away.
 */
using UnityEngine;

public class SpeechDayWinState : MonoBehaviour
{
    public GameObject[] balls;
    public GameObject[] goals;

    public void RunWinState()
    {
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].GetComponent<Rigidbody>().useGravity = false;
            balls[i].transform.position = new Vector3(goals[i].transform.position.x, goals[i].transform.position.y, goals[i].transform.position.z);
        }
    }
}

/*
 * Marks each pill as correctly placed and moves it onto its goal by index, at a fixed height of
 * 0.5 with its rotation cleared.
 */
using UnityEngine;

public class RadioTubeTrickWinState : MonoBehaviour
{
    private GameObject[] pills;
    private GameObject[] goals;

    // Start is called before the first frame update
    void Start()
    {    
        pills = GameObject.FindGameObjectsWithTag("Ball");
        goals = GameObject.FindGameObjectsWithTag("Goal");
    }
    public void RunWinState()
    {
        for(int i = 0; i < pills.Length; i++)
        {
            // The flag is set before the move, and it is set for every pill whether or not it
            // reaches its goal.
            pills[i].GetComponent<RadioTubeTrick_bool>().correctPosition = true;
            pills[i].transform.position = new Vector3(goals[i].transform.position.x, 0.5f, goals[i].transform.position.z);
            pills[i].transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

}

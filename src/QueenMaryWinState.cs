/*
 * Works in two steps across calls. The first call puts the balls on their goals by index, and any
 * later call sets the ship's fixed position and rotation.
 */
using UnityEngine;

public class QueenMaryWinState : MonoBehaviour
{
    private GameObject[] balls;
    private GameObject[] goals;
    private GameObject ship;
    private int goalMet;
    // Start is called before the first frame update
    void Start()
    {    
        balls = GameObject.FindGameObjectsWithTag("Ball");
        goals = GameObject.FindGameObjectsWithTag("Goal");
        ship = GameObject.Find("Ship");
        
    }
    public void RunWinState()
    {
        // goalMet rises once per ball placed, so any later call takes the ship branch. With no
        // balls it stays 0, and the ship is never moved.
        if (goalMet == 0)
        {
            for (int i = 0; i < balls.Length; i++)
            {
                balls[i].transform.position = new Vector3(goals[i].transform.position.x, goals[i].transform.position.y + 0.5f, goals[i].transform.position.z);
                goalMet++;
            }
        }
        else
        {
            ship.transform.position = new Vector3(-2.92f, 0.5f, 4.89f);
            ship.transform.eulerAngles = new Vector3(90, 0, 50);
        }
    }
}

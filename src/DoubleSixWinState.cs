using UnityEngine;

public class DoubleSixWinState : MonoBehaviour
{
	GameObject[] dice;
	GameObject[] goals;
    // Start is called before the first frame update
    void Start()
    {
        dice = GameObject.FindGameObjectsWithTag("Ball");
		goals = GameObject.FindGameObjectsWithTag("Goal");
    }

    public void RunWinState()
    {
		for (int i = 0; i < dice.Length; i++)
		{
			Vector3 goal = goals[i].transform.position;
			goal.y = dice[i].transform.position.y;       // don't want to change height!
			dice[i].transform.position = goal;
			dice[i].transform.eulerAngles = Vector3.zero;
		}
	}
}

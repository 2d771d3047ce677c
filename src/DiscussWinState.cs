/*
 * Start finds the DiscussGoalCheck and builds two lists of six positions mirrored across x = 0;
 * RunWinState moves piece i to entry i of the positive-x list before stageMet is true and of the
 * negative-x list after.
 */
using System.Collections.Generic;
using UnityEngine;

public class DiscussWinState : MonoBehaviour
{
	/// <summary>
	/// Filled in the Inspector; its order decides which spot each piece gets, and it must hold at
	/// most six pieces.
	/// </summary>
	public GameObject[] pieces;
	private List<Vector3> stage1;
	private List<Vector3> stage2;
	private DiscussGoalCheck winScript;

	// Start is called before the first frame update
	void Start()
    {
		winScript = FindObjectOfType<DiscussGoalCheck>();
		stage1 = new List<Vector3>();

		stage1.Add(new Vector3(4.27f, 0.5f, 6.48f));
		stage1.Add(new Vector3(4.26f, 0.5f, 4.03f));
		stage1.Add(new Vector3(4.22f, 0.5f, 1.38f));
		stage1.Add(new Vector3(4.19f, 0.5f, -1.32f));
		stage1.Add(new Vector3(4.22f, 0.6f, -3.76f));
		stage1.Add(new Vector3(4.27f, 0.5f, -6.28f));

		stage2 = new List<Vector3>();
		stage2.Add(new Vector3(-4.19f, 0.5f, 6.37f));
		stage2.Add(new Vector3(-4.2f, 0.5f, 3.92f));
		stage2.Add(new Vector3(-4.24f, 0.5f, 1.27f));
		stage2.Add(new Vector3(-4.27f, 0.5f, -1.43f));
		stage2.Add(new Vector3(-4.24f, 0.6f, -3.87f));
		stage2.Add(new Vector3(-4.19f, 0.5f, -6.39f));
	}

	public void RunWinState()
	{
		if(winScript.stageMet)
		{
			for (int i = 0; i < pieces.Length; i++)
			{
				pieces[i].transform.position = stage2[i];
			}
		}
		else
		{
			for (int i = 0; i < pieces.Length; i++)
			{
				pieces[i].transform.position = stage1[i];
			}
		}
	}
}

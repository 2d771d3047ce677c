/*
 * Counts pill capsules inside this trigger. On a frame when exactly three are in, it switches on
 * every child GoalCollider once, then disables itself so Update stops running.
 */
using UnityEngine;

public class AeroRaceStart : MonoBehaviour
{

	private int pillCount;
	private GoalCollider[] goals;

	void Start()
	{
		pillCount = 0;
		goals = GetComponentsInChildren<GoalCollider>();
	}

	void Update()
	{
		if (pillCount == 3)
		{
			foreach (GoalCollider zone in goals)
			{
				zone.enabled = true;
			}
			enabled = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "pillCapsule")
		{
			pillCount++;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "pillCapsule")
		{
			pillCount--;
		}
	}

}

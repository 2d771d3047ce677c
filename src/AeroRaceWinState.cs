/*
 * Lays the pill capsules into their win spots: Start caches every object tagged pillCapsule, and
 * RunWinState gives each one a fixed, upright position chosen by its object name, leaving objects
 * with any other name untouched.
 */
using UnityEngine;

public class AeroRaceWinState : MonoBehaviour
{
	GameObject[] objs;

    // Start is called before the first frame update
    void Start()
    {
        objs = GameObject.FindGameObjectsWithTag("pillCapsule");
    }

    public void RunWinState()
    {
		foreach (GameObject obj in objs)
		{
			switch (obj.name)
			{
				case "RedPill":         
					obj.transform.eulerAngles = new Vector3(0, 0, 0);       //left most hole
					obj.transform.position = new Vector3(17.45f, 2f, -13.59f);
					break;

				case "WhitePill":
					obj.transform.eulerAngles = new Vector3(0, 0, 0);       //middle
					obj.transform.position = new Vector3(13.01f, 2f, -15.71f);
					break;

				case "BluePill":
					obj.transform.eulerAngles = new Vector3(0, 0, 0);       //right most hole
					obj.transform.position = new Vector3(11.23f, 2f, -20.34f);
					break;

				default:
					break;
			}
			
			// Zeroes the rotation of the object holding this script, not the pill; repeating it
			// for each pill gives the same result.
			transform.eulerAngles = Vector3.zero;
		}
    }
}

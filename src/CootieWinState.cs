/*
 * Start caches the pillCapsule-tagged objects and three fixed spots; RunWinState moves pill i to
 * spot i in search order, so it relies on there being at most three pills.
 */
using System.Collections.Generic;
using UnityEngine;

public class CootieWinState : MonoBehaviour
{
	private List<Vector3> locations;
	private GameObject[] pills;

    // Start is called before the first frame update
    void Start()
    {
        pills = GameObject.FindGameObjectsWithTag("pillCapsule");
        locations = new List<Vector3>();
		
		locations.Add(new Vector3(-6.48f, 1.53f, 23.03f));
        locations.Add(new Vector3(0.62f, 1.53f, 28.5f));
		locations.Add(new Vector3(5.9f, 1.53f, 23.1f));
    }

    public void RunWinState()
    {
        for(int i = 0; i < pills.Length; i++)
        {
            pills[i].transform.position = locations[i];
        }
    }
}

/*
 * Fills the holes with the ordinary balls and puts the two special pieces at fixed spots.
 */
using System.Collections.Generic;
using UnityEngine;

public class LuckyHorseshoeWinState : MonoBehaviour
{
    List<GameObject> spheres;
    public GameObject[] holes;
    // Start is called before the first frame update
    void Start()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Ball");
        spheres = new List<GameObject>();
        for (int i = 0; i < objs.Length; i++)
        {
            // Fox and Big are kept out of spheres so that the hole loop only ever places the
            // ordinary balls.
            if (objs[i].name != "Fox" && objs[i].name != "Big")
            {
                spheres.Add(objs[i]);
            }
        }
    }
    public void RunWinState()
    {
        GameObject fox = GameObject.Find("Fox");
        GameObject big = GameObject.Find("Big");
        // A Unity object tests false when Find returns nothing or the object is destroyed, so a
        // missing piece is skipped.
        if (fox)
        {
            fox.transform.position = new Vector3(-0.1f, 0, -0.79f);
        }
        if (big)
        {
            big.transform.position = new Vector3(4.32f, 0.8f, 0.75f);
        }
        // Balls are matched to holes by index. spheres needs at least as many entries as holes,
        // and any extra balls stay put.
        for (int i = 0; i < holes.Length; i++)
        {
            Vector3 holePosition = holes[i].transform.position;
            spheres[i].transform.position = new Vector3(holePosition.x, holePosition.y, holePosition.z);
            spheres[i].GetComponent<Rigidbody>().isKinematic = true;

        }
    }
}

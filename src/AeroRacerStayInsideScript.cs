/*
 * Each frame, keeps this object inside a box on the XZ plane and above a floor height, putting it
 * back one unit inside any bound it has reached.
 */
using UnityEngine;

public class AeroRacerStayInsideScript : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = gameObject.transform.position;

        if (pos.x >= 20)
        {
            gameObject.transform.position = new Vector3(19, pos.y, pos.z);
            // The local copy is updated too, so the later checks write back the clamped x. For
            // example (21, 3, 25) ends at (19, 3, 22), not (21, 3, 22).
            pos.x = 19;
        }
        if (pos.x <= -20)
        {
            gameObject.transform.position = new Vector3(-19, pos.y, pos.z);
            pos.x = -19;
        }
        if (pos.z >= 23)
        {
            gameObject.transform.position = new Vector3(pos.x, pos.y, 22);
            pos.z = 22;
        }
        if (pos.z <= -23)
        {
            gameObject.transform.position = new Vector3(pos.x, pos.y, -22);
            pos.z = -22;
        }

        // At a height of 0.9 or below, the object is lifted to 2.5 and keeps its already clamped x
        // and z.
        if(pos.y <=.9)
        {
            gameObject.transform.position = new Vector3(pos.x, 2.5f, pos.z);
        }
	}
}

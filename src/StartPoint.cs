/*
 * Counts Ball colliders inside its trigger and sets Startpoint true when an entry brings the count
 * to startNumber; leaving only lowers the count, and clearing the flag is left to the setter.
 */
using UnityEngine;

public class StartPoint : MonoBehaviour {
    bool startpoint;
    public int startNumber;
    int count;

    // Use this for initialization
    void Start () {
        startpoint = true;
        count = 0;
    }

    public bool Startpoint
    {
        get
        {
            return startpoint;
        }

        set
        {
            startpoint = value;
        }
    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Ball")
        {
            count++;
            if (count == startNumber)
            { startpoint = true; }
        }
    }

    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "Ball")
        { count--; }
    }
}

/*
 * Tracks the distinct Ball objects inside this trigger and sets inGoal when it holds exactly
 * three; ScaleMovement reads spheresHolding and AmericanWayVictory reads inGoal.
 */
using UnityEngine;
using System.Collections.Generic;

public class Holding3Script : MonoBehaviour
{
    public List<GameObject> heldObjs;
    public int spheresHolding;

    public bool inGoal;
    // Use this for initialization
    void Start()
    {
        inGoal = false;
    }

    /// <summary>
    /// Runs every physics step for each collider inside, so a ball is added on its first stay, and
    /// count and inGoal are refreshed even for non-ball colliders.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        bool alreadyHeld = false;
        if (collider.gameObject.tag == "Ball")
        {
            foreach (GameObject held in heldObjs)
            {
                if (held == collider.gameObject)
                {
                    alreadyHeld = true;
                }
            }
            if (alreadyHeld == false)
            {
                heldObjs.Add(collider.gameObject);
            }
        }
        spheresHolding = heldObjs.Count;


        bool stopped = true;
        foreach(GameObject sp in heldObjs){
            // Any held ball above speed 2.5 keeps inGoal false: balls at 0.5, 1.0 and 3.0 do not
            // count.
            if(sp.GetComponent<Rigidbody>().velocity.magnitude > 2.5f){
                stopped = false;
            }
        }

        if(spheresHolding == 3 && stopped == true ){
            inGoal = true;
        }
        else{
            inGoal = false;
        }       
        
    }

    void OnTriggerExit(Collider collider)
    {
        bool removeBall = false;
        if (collider.gameObject.tag == "Ball")
        {
            foreach (GameObject held in heldObjs)
            {
                if (held == collider.gameObject)
                {
                    removeBall = true;
                }
            }
            if (removeBall == true)
            {
                heldObjs.Remove(collider.gameObject);
            }
        }
        spheresHolding = heldObjs.Count;

        // On exit, exactly three held sets inGoal without the speed test; the next stay applies
        // that test again.
        if (spheresHolding == 3)
        {
            inGoal = true;
        }
        else
        {
            inGoal = false;
        }
    }
}

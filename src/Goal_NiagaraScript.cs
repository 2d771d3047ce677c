/*
 * Applies a counter force to any object tagged Ball that hits this collider, and moves any Ball
 * that stays inside its trigger to one fixed scene position.
 */
using UnityEngine;

public class Goal_NiagaraScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ball")
        {
            // The relative velocity is scaled by the ball's mass, and its negation is then applied
            // to the ball as a force.
            Vector3 relative = collision.relativeVelocity * collision.rigidbody.mass;

            collision.gameObject.GetComponent<Rigidbody>().AddForce(-relative.x, -relative.y, -relative.z);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            other.gameObject.transform.position = new Vector3(3110, -341, 4214);
        }
    }
}

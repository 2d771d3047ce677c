using UnityEngine;

public class BumpInBoard : MonoBehaviour {

    public float             force = 1f;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Ball")
        {
            // apply a force on the ball that pushes it away from the object that it hit
            Vector3 dir = collision.contacts[0].point - transform.position;
            dir = dir.normalized;
            // Force scales with the force field only, not with impact speed, since dir is
            // normalised.
            collision.gameObject.GetComponent<Rigidbody>().AddForce(dir * force);
        }
    }
}

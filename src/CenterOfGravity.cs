using UnityEngine;

public class CenterOfGravity : MonoBehaviour {

    private Rigidbody com;
    private Vector3 lastCOMPosition;
    public Collider pillCollider;
    public GameObject pillBall;

    // Use this for initialization
    void Start () {
        com = GetComponent<Rigidbody>();
        lastCOMPosition = com.centerOfMass;
    }
	
	// Update is called once per frame
	void Update () {

        //this code was the old way
        Vector3 dir = transform.InverseTransformDirection(Physics.gravity);
        // posLerp is computed but never assigned.
        Vector3 posLerp = 0.06802721f * Vector3.Lerp(com.centerOfMass, new Vector3(dir.x, dir.y * 3, dir.z), 1);

        //this code uses the ball (pill) as the weight object
        com.centerOfMass = pillBall.transform.localPosition;
    }
}

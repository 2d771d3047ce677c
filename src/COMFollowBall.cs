/*
 * Each frame, moves this object's local position halfway toward gravity expressed in its own
 * space, with y doubled, then scales the result by a fixed factor.
 */
using UnityEngine;

public class COMFollowBall : MonoBehaviour {
    public GameObject target;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 dir = transform.InverseTransformDirection(Physics.gravity);
        transform.localPosition = 0.10204081f*Vector3.Lerp(transform.localPosition, new Vector3(dir.x, dir.y * 2, dir.z), .5f);
	}
}

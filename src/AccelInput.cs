using UnityEngine;

public class AccelInput : MonoBehaviour {
	public float scaler;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Device y and z are swapped so tilting the device moves the body across the world's
		// horizontal plane.
		GetComponent<Rigidbody> ().AddForce (new Vector3 (Input.acceleration.x, 
			Input.acceleration.z, Input.acceleration.y));
	}
}

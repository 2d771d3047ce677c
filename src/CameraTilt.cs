/*
 * Flips the object between the angles set in x, y, z and zero rotation on each ChangeCam call,
 * starting from the unrotated state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CameraTilt : MonoBehaviour {

	private Vector3 altRot;
	private bool useAlt;

	//PUBLIC
	public float x, y, z;

	// Use this for initialization
	void Start () {
		// The angles are read only here, so later edits to x, y or z have no effect.
		altRot = new Vector3 (x, y, z);
		useAlt = false;
	}
	public void ChangeCam(){
			useAlt = !useAlt;
			if (useAlt) {
				this.gameObject.transform.eulerAngles = altRot;
			} else {
				this.gameObject.transform.eulerAngles = Vector3.zero;
			}
	}
}

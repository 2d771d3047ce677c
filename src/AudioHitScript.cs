/*
 * Plays the hit clip when the body enters a Wall or Ball trigger, at a volume set each frame from
 * the body's speed.
 */
using UnityEngine;

public class AudioHitScript : MonoBehaviour {

	public AudioClip hitSound;
	public AudioSource audioSource;
	public Rigidbody rb;

	// Use this for initialization
	void Start () {
		audioSource.clip = hitSound;
		rb = gameObject.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		float volume = 0;
		// Volume is speed over 100, capped at 1: speed 50 gives 0.5, and speed 140 gives 1.
		if ( rb.velocity.magnitude > 100 )
        {
			volume = 1;
        }
		else
        {
			volume = rb.velocity.magnitude / 100;
        }
		audioSource.volume = volume;
	}

	void OnTriggerEnter(Collider other)
    {
		if ( other.gameObject.tag == "Wall" || other.gameObject.tag == "Ball")
        {
			audioSource.Play();
        }
    }

}

/*
 * Plays a rolling sound whose volume, and optionally pitch, follow the body's speed, starting it
 * when the body moves and stopping it when nearly still.
 */
using UnityEngine;

public class AudioRollingScript : MonoBehaviour
{

	public AudioClip rollingSound;
	public AudioSource audioSource;
	public Rigidbody rb;
	float volume;
	public bool affectPitch;
	public float pitchMultiplyer;

	// Use this for initialization
	void Start()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		audioSource.clip = rollingSound;
		rb = gameObject.GetComponent<Rigidbody>();
		audioSource.Play();
	}

	// Update is called once per frame
	void Update()
	{
		float possibleVolume;
		possibleVolume = rb.velocity.magnitude / 100;
		if (possibleVolume > 1)
		{
			volume = 1;
		}
		else
		{
			volume = possibleVolume;
		}
		audioSource.volume = volume;
		if (affectPitch)
		{
			// Pitch uses the capped volume: speed 4 gives volume 0.04, and times a multiplier of
			// 25 that is pitch 1.
			audioSource.pitch = volume * pitchMultiplyer;
		}

		// Both thresholds are 0.01, i.e. speed 1: at or above it the clip starts, below it
		// playback stops.
		if ( !audioSource.isPlaying && possibleVolume >= 0.01f)
        {
			audioSource.PlayOneShot(audioSource.clip);
        }
		else if (audioSource.isPlaying && possibleVolume < 0.01f)
        {
			audioSource.Stop();
        }
	}

}

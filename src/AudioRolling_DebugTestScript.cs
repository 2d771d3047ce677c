/*
 * Gives a rolling body a speed-driven sound like AudioRollingScript: volume is speed/100 capped at
 * 1, and pitch is optionally volume times pitchMultiplyer.
 */
using UnityEngine;

public class AudioRolling_DebugTestScript : MonoBehaviour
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
            audioSource.pitch = volume * pitchMultiplyer;
        }

        // Playback starts once speed reaches 1 (volume 0.01) and stops below speed 10 (volume
        // 0.1); at speed 5 a playing clip is stopped, and on a later frame it is started again.
        if ( !audioSource.isPlaying && possibleVolume >= 0.01f)
        {
            audioSource.PlayOneShot(audioSource.clip);
        }
        else if ( audioSource.isPlaying && possibleVolume < 0.1f)
        {
            audioSource.Stop();
        }
    }

}

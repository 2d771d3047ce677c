/*
 * Plays a flip sound when the object starts rising from a height between 2.75 and 3.5. It plays at
 * most once until the object drops below 2.1, with a 31-frame wait between plays.
 */
using UnityEngine;

public class PillFlipAudioScript : MonoBehaviour {

	private float previousYPosition;
	public AudioSource flipSound;
	private int playDelay;
	private bool isUpright;

	// Use this for initialization
	void Start () {
		previousYPosition = transform.position.y;
		playDelay = 0;
		isUpright = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (transform.position.y > previousYPosition && previousYPosition <= 3.5 && previousYPosition >= 2.75 && !flipSound.isPlaying && playDelay == 0 && !isUpright)
        {
			flipSound.Play();
			// The wait is counted in frames, so its length in seconds depends on the frame rate.
			playDelay = 31;
			isUpright = true;
        }

		if ( transform.position.y < 2.1 )
        {
			isUpright = false;
        }

		previousYPosition = transform.position.y;

		if ( playDelay != 0 )
        {
			playDelay--;
        }

	}
}

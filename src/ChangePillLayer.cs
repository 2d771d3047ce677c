/*
 * Works a hole trigger like the ball version but catches by time instead of speed: a ball must
 * stay 15 trigger calls before it is made kinematic, given hasFallen and a dest below the hole,
 * and scored +1 on a VitaminHoleScoreScript on the hole. A random pop-out under strong sideways
 * gravity reverses this and scores -1.
 */
using UnityEngine;

public class ChangePillLayer : MonoBehaviour
{
	public int LayerOnEnter;
	public int LayerOnExit;
	/// <summary>
	/// Counts OnTriggerStay calls from any Ball inside, not per ball; two balls inside add two per
	/// step.
	/// </summary>
	private int timeInHole = 0;
	private bool ballFalling;
	/// <summary>
	/// Set after a catch so the counter stops until the ball pops out.
	/// </summary>
	private bool doNotCount = false;
	public float fallLocation;
	public float popOutLocation = 0.2f;
	public float popOutSensitivity = 0.85f;

	GyroRotate gyroAccess;

	void Start()
	{
		gyroAccess = FindObjectOfType<GyroRotate>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ball")
		{
			if (!ballFalling)
			{
				ballFalling = true;
				other.gameObject.GetComponent<Blackout_bool>().isFalling = true;
			}
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Ball")
		{
			Vector3 velocity = other.gameObject.GetComponent<Rigidbody>().velocity;
			other.gameObject.GetComponent<Rigidbody>().AddForce(velocity * -15.5f);
			if (!doNotCount)
			{
				timeInHole++;
			}

			// Example: one ball entering an empty hole reaches 15 after 15 stay calls, then the
			// counter resets to 0.
			if (timeInHole >= 15 && ballFalling && other.gameObject.GetComponent<Blackout_bool>().isFalling)
			{
				if (other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>())
				{
					other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>().enabled = false;
				}
				if (GetComponent<VitaminHoleScoreScript>())
				{
					GetComponent<VitaminHoleScoreScript>().EditScore(1);
				}
				other.gameObject.GetComponent<Rigidbody>().isKinematic = true;

				other.gameObject.GetComponent<Blackout_bool>().hasFallen = true;
				other.gameObject.GetComponent<Blackout_bool>().dest = new Vector3(this.gameObject.transform.position.x, this.fallLocation, this.gameObject.transform.position.z);
				timeInHole = 0;
				doNotCount = true;
			}

			if (other.gameObject.GetComponent<Blackout_bool>().hasFallen)         //allows for ball to pop out 
			{
				// Same threshold as the ball hole: with gravityScale 1 and sensitivity 0.85, x or
				// z gravity must reach ±8.33.
				if (Physics.gravity.x <= (-1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
					Physics.gravity.x >= (popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
					Physics.gravity.z <= (-1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
					   Physics.gravity.z >= (popOutSensitivity * 9.8 * gyroAccess.gravityScale))
				{
					// Values run 1 to 20; 18 and above gives a 3 in 20 chance each step.
					int randomNum = Random.Range(1, 21);
					if (randomNum >= 18)
					{
						doNotCount = false;
						if (other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>())
						{
							other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>().enabled = true;
						}
						if (GetComponent<VitaminHoleScoreScript>())
						{
							GetComponent<VitaminHoleScoreScript>().EditScore(-1);
						}
						other.gameObject.GetComponent<Blackout_bool>().hasFallen = false;
						other.gameObject.GetComponent<Blackout_bool>().isFalling = false;
						other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
						other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x, popOutLocation, other.gameObject.transform.position.z);
					}
				}
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Ball")
		{
			other.gameObject.GetComponent<Blackout_bool>().isFalling = false;
			ballFalling = false;
			// Restarts timing for the next ball; doNotCount is not touched here, so after a catch,
			// counting resumes only through a pop-out.
			timeInHole = 0;
		}
	}
}

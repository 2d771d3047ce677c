using UnityEngine;

/// <summary>
/// Keeps this object over the ball on the x-z plane at a fixed height of 1.9.
/// </summary>
public class FollowBallBearing : MonoBehaviour
{
	public GameObject ball;

	// Start is called before the first frame update
	void Start()
    {
		if (ball == null)
		{
			// Found by name only when no ball was assigned in the inspector.
			ball = GameObject.Find("ballbearing");
		}
	}

    // Update is called once per frame
    void Update()
    {
		Vector3 position = ball.transform.position;
		gameObject.transform.position = new Vector3(position.x, 1.9f, position.z);
    }
}

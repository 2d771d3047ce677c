using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Each phone shake past minAccel pushes every "Ring" tagged object with an impulse, then waits
/// delay seconds before the next.
/// </summary>
public class CloverTapInput : MonoBehaviour
{
	public float delay = 2f;
	private float lastTap;
	public float minAccel = 1f;       //restricted user acceleration in x or y direction for it to be added as a force
	public float forceMagnitude = 10.0f;      //magnitude of the force to add to the ball

    public float yForce;
    private List<GameObject> balls;

	// Start is called before the first frame update
	void Start()
	{
		lastTap = Time.time;
		// The gyroscope is off until enabled, and reads no user acceleration while off.
		Input.gyro.enabled = true;
  }

  // Update is called once per frame
  void Update()
  {
    // The list is rebuilt every frame, so rings added or removed at runtime are picked up.
    balls = new List<GameObject>();
    GameObject[] objs = GameObject.FindGameObjectsWithTag("Ring");

    foreach (GameObject obj in objs)
    {
      balls.Add(obj);
    }
    Vector3 userAcc = Input.gyro.userAcceleration;
    Vector3 moveDir = new Vector3(0f, 0f, 0f);
    float timeSinceLastTap = Time.time - lastTap;

    if (timeSinceLastTap >= delay)
    {
      //For every tap, add forces to balls
      //f = m * a  ---------->  a = f /m =(unit vector) * ma / m     
      if (Math.Abs(userAcc.x) > minAccel)
      {
        moveDir.x = userAcc.x;
      }
      if (Math.Abs(userAcc.y) > minAccel)
      {
        // Device y acceleration moves along world z, because the board lies flat.
        moveDir.z = userAcc.y;
      }
      if (Math.Abs(userAcc.z) > minAccel && yForce != 0)
      {
        // Vertical push only when yForce is set; it scales device z acceleration.
        moveDir.y = userAcc.z * yForce;
      }

      if (moveDir.sqrMagnitude > 0)
      {
        // The cooldown restarts only when some axis passed the threshold.
        lastTap = Time.time;
      }

      foreach (GameObject movableObj in balls)
      {
        if (movableObj.GetComponent<Rigidbody>())
        {
          
          movableObj.GetComponent<Rigidbody>().AddForce(moveDir * forceMagnitude, ForceMode.Impulse);
        }
        
      }
    }
  }
}

/*
 * Runs a hole trigger that catches one ball at a time and may shake it loose again. Entering marks
 * the hole busy and the ball as falling; while the ball stays, drag slows it, and once it is slow
 * enough and passes a size check it is made kinematic, with hasFallen set and dest placed below
 * the hole. Strong sideways gravity then gives a random chance each physics step to pop it back
 * up. The ball's Blackout_bool holds the per-ball state these callbacks share.
 */
using UnityEngine;

public class ChangeBallLayer : MonoBehaviour
{
  public int LayerOnEnter;
  public int LayerOnExit;
  /// <summary>
  /// True while one ball is being handled; a second ball entering meanwhile is not marked as
  /// falling, so it cannot be caught until the first one leaves.
  /// </summary>
  private bool ballFalling;
  /// <summary>
  /// A ball faster than this is not caught, though the drag below is still applied.
  /// </summary>
  public float maxVelocityAllowed = 2.5f;
  public float fallLocation = -0.9f;
				public float popOutLocation = -.7f; 	
  /// <summary>
  /// Fraction of the scaled 9.8 gravity that sideways gravity must reach for a pop-out; with
  /// gravityScale 1 and 0.85, gravity.x or z must reach ±8.33.
  /// </summary>
  public float popOutSensitivity = .85f;
  GyroRotate gyroAccess;
  public bool sizeRequirement;
  public int sizeNeeded;

  /// <summary>
  /// Reused scratch vector; assigning it copies the value because Vector3 is a struct.
  /// </summary>
  Vector3 holder;

  Vector3 velocity;

  // Start is called before the first frame update
  void Start()
  {
    gyroAccess = FindObjectOfType<GyroRotate>();
  }

  private void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag == "Ball")
    {
      // Balls whose BallType is keepRod are ignored here and on exit; balls with no BallType are
      // handled.
      if (!other.GetComponent<BallType>() || (!other.GetComponent<BallType>().type.Equals("keepRod")))
			  {
				  if (!ballFalling)
				  {
					  ballFalling = true;
					  other.gameObject.GetComponent<Blackout_bool>().isFalling = true;
				  }
			  }
    }
  }

  private void OnTriggerStay(Collider other)
  {
    if (other.gameObject.tag == "Ball")
    {
      if (!other.gameObject.GetComponent<BallType>() || other.gameObject.GetComponent<BallType>().type == "notDomino" || other.gameObject.GetComponent<BallType>().type == "Fox")
      {
        velocity = other.gameObject.GetComponent<Rigidbody>().velocity;
        // Pushes against the current velocity with 15.5 times its size on every physics step the
        // ball is inside, slowing it toward the catch limit.
        other.gameObject.GetComponent<Rigidbody>().AddForce(velocity * -15.5f);
        if (velocity.magnitude <= maxVelocityAllowed)     //will only change layers if the object is not moving too fast
        {
          // isFalling is not cleared here, so this block repeats on every later step while the
          // ball stays slow.
          if (ballFalling && other.gameObject.GetComponent<Blackout_bool>().isFalling)            //runs once if the ball has not already gone through the hole
          {
            

							if (other.gameObject.GetComponent<IsCorrectSizeScript>())
            {
              int theSize = other.gameObject.GetComponent<IsCorrectSizeScript>().size;
              // Only balls with IsCorrectSizeScript are checked: with sizeRequirement on, a
              // smaller ball is held at height -0.525 and a larger one is skipped, and both return
              // early, so neither is caught nor checked for pop-out this step.
              if (sizeRequirement == true && theSize < sizeNeeded)
              {
								holder.x = other.gameObject.transform.position.x;
								holder.y = -0.5250002f;
								holder.z = other.gameObject.transform.position.z;
								other.gameObject.transform.position = holder;
                return;
              }
              else if (sizeRequirement == true && theSize > sizeNeeded)
              {
                return;
              }
            }



            if (other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>())
            {
              other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>().enabled = false;
            }
            // Only MoveWithDomino objects get the hole reference and the enter layer; others keep
            // their layer.
            if (other.gameObject.GetComponent<MoveWithDomino>())
					  { 
              other.gameObject.GetComponent<MoveWithDomino>().holeReference = this.gameObject;
              other.gameObject.layer = LayerOnEnter;
					  }
						

            other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            other.gameObject.GetComponent<Blackout_bool>().hasFallen = true;
            holder.x = this.gameObject.transform.position.x;
            holder.y = fallLocation;
            holder.z = this.gameObject.transform.position.z;
            other.gameObject.GetComponent<Blackout_bool>().dest = holder;
          }
        }
          if (other.gameObject.GetComponent<Blackout_bool>().hasFallen)         //allows for ball to pop out 
          {
              // One axis is enough: x or z gravity at or beyond the threshold in either direction.
              if (Physics.gravity.x <= (-1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
                  Physics.gravity.x >= (popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
                  Physics.gravity.z <= (-1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale) ||
                     Physics.gravity.z >= (popOutSensitivity * 9.8 * gyroAccess.gravityScale))

              {
                  // Integer Random.Range excludes the upper bound, giving 1 to 20; 18, 19 and 20
                  // pass, a 3 in 20 chance per step.
                  int randomNum = Random.Range(1, 21);
                  if (randomNum >= 18)
                  {
                      if (other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>())
                      {
                          other.gameObject.GetComponent<NiagaraPuzzleStayInsideScript>().enabled = true;
                      }
                      if (other.gameObject.GetComponent<MoveWithDomino>())
                      {
                          other.gameObject.GetComponent<MoveWithDomino>().holeReference = null;
                      }

                      other.gameObject.GetComponent<Blackout_bool>().hasFallen = false;
                      other.gameObject.GetComponent<Blackout_bool>().isFalling = false;
                      other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
											
											holder.x = other.gameObject.transform.position.x;
											holder.y = popOutLocation;
                      holder.z = other.gameObject.transform.position.z;
                      other.gameObject.transform.position = holder;
                  }
              }
          }
      }
    }
  }

  private void OnTriggerExit(Collider other)
  {
    if (other.gameObject.tag == "Ball")
    {
			if (!other.GetComponent<BallType>() || (!other.GetComponent<BallType>().type.Equals("keepRod")))
			{
				other.gameObject.GetComponent<Blackout_bool>().isFalling = false;
				// Frees the hole for the next ball; only MoveWithDomino objects get the exit layer
				// back.
				ballFalling = false;
        if (other.gameObject.GetComponent<MoveWithDomino>())
        {
          other.gameObject.layer = LayerOnExit;
        }
      }
		}
  }
}

/*
 * Pairs ball-counting triggers with a cogwheel: a ball entering a trigger raises its count and
 * requests a one-degree turn, and a left click on a Cog Wheel collider lets each trigger compare
 * the totals of every trigger on the same wheel. Update performs a requested turn once per frame
 * and clears the request.
 */
using UnityEngine;

public class CogwheelSpinTriggers : MonoBehaviour
{
  /// <summary>
  /// The wheel this trigger turns; triggers sharing it are summed together on a click.
  /// </summary>
  public GameObject cogwheelObj;        
	public bool isClockwiseTrigger;
  public bool spinClockwise = false;      //for flick cogwheel system
  public bool spinCounter = false;
  Quaternion rot;
  /// <summary>
  /// Balls currently inside this trigger; enter adds one, exit subtracts one.
  /// </summary>
  public int clockInt = 0;

  public int counterInt = 0;

  private Ray raycast;
  private RaycastHit raycastHit;

  // Update is called once per frame
  void Update()
  {
    if (spinClockwise)
    {
      rot = cogwheelObj.transform.rotation;
      // Turns one degree about the wheel's local y axis; clearing the flag makes each request a
      // single step.
      cogwheelObj.transform.Rotate(0f,1,0f);
			spinClockwise = false;
    }
		if (spinCounter)
		{
			rot = cogwheelObj.transform.rotation;
			cogwheelObj.transform.Rotate(0f, -1, 0f);
			spinCounter = false;
		}

        raycast = Camera.main.ScreenPointToRay(Input.mousePosition);

        // The click sets a flag after the turn block above has already run, so the turn shows on
        // the next frame.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(raycast, out raycastHit) && raycastHit.collider.CompareTag("Cog Wheel"))
        {
            Debug.Log("Click");
            // Each trigger counts the balls in every trigger of this cogwheel and turns it toward
            // its own side when that side has more. A tie, including both zero, gives no spin.
            int clockBalls = 0;
            int counterBalls = 0;
            foreach (CogwheelSpinTriggers trigger in FindObjectsOfType<CogwheelSpinTriggers>())
            {
                if (trigger.cogwheelObj == cogwheelObj)
                {
                    clockBalls += trigger.clockInt;
                    counterBalls += trigger.counterInt;
                }
            }
            if (isClockwiseTrigger && clockBalls > counterBalls)
            {
                spinClockwise = true;

            }
            else if (!isClockwiseTrigger && counterBalls > clockBalls)
            {
                spinCounter = true;
            }
        }

    }

    void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.tag == "Ball")
    {
      if (isClockwiseTrigger == true)
      {
				spinClockwise = true;

                clockInt++;
            }
			else
			{
				spinCounter = true;

                counterInt++;
				
			}
            
    }
  }

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Ball")
		{
			// Exiting cancels a turn that was requested but not yet performed.
			if (isClockwiseTrigger == true)
			{
				spinClockwise = false;
                clockInt--;
            }
			else
			{
				spinCounter = false;
                counterInt--;

            }
			
		}
	}
}

/*
 * Tilts a scale about its y axis toward whichever of two holders has more balls, easing back to
 * -90 degrees when they hold the same number.
 */
using UnityEngine;

public class ScaleMovement : MonoBehaviour {
    public Holding3Script[] goals;
    float maxRotate = 10f;

    public float degreeRotate;
    public Vector3 tempTransform;
    float holder;
    bool returnToBalance;

    // Update is called once per frame
    void Update () {
        RotateTheScale();	
	}

    public void RotateTheScale()
    {
        if (goals[0].spheresHolding == goals[1].spheresHolding)
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(new Vector3(0, -90, 0)), Time.deltaTime);
        }
        else
        {
            // Each extra ball in goals[1] adds 10 degrees: counts 3 and 0 give -60, while 0 and 5
            // give -140, clamped to -120.
            degreeRotate = (goals[1].spheresHolding - goals[0].spheresHolding) * 10;
            tempTransform.x = transform.localEulerAngles.x;
            tempTransform.y = Mathf.Clamp(-90f + degreeRotate, -120f, -60f);
            tempTransform.z = transform.localEulerAngles.z;
            // Lerping by deltaTime each frame eases toward the target instead of jumping.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(tempTransform), Time.deltaTime);
        }
    }
}

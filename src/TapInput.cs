/*
 * Turns device shakes into impulses on the balls. Once delay seconds have passed since the last
 * pulse, each gyro user-acceleration axis above minAccel is copied across: device x goes to world
 * x, device y to world z, and device z times yForce to world y. The impulse is multiplied by
 * forceMagnitude. In the CogWheelPuzzle scene, a pulse also rotates the wheel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class TapInput : MonoBehaviour
{

    public float yForce;
    public GameObject BallManager;
    private BallManager bm;
    private float lastTap;
    public float delay = 2;
    public float minAccel = 1;
    public float forceMagnitude = 10;
    private List<GameObject> balls;
    private float deltaTime;

    private Vector3 acceleration;
    private Vector3 pulse;

    void Start()
    {
        lastTap = Time.time;
        bm = BallManager.GetComponent<BallManager>();
        balls = new List<GameObject>();
        pulse = new Vector3(0, 0, 0);
        // The gyroscope is off until enabled, and reads no user acceleration while off.
        Input.gyro.enabled = true;
    }

    void Update()
    {
        acceleration = Input.gyro.userAcceleration;
        pulse.x = 0;
        pulse.y = 0;
        pulse.z = 0;
        // lastTap is reset only when a pulse is made, so after the delay every frame is checked
        // until a shake arrives.
        deltaTime = Time.time - lastTap;
        if (deltaTime >= delay)
        {

            if (Math.Abs(acceleration.x) > minAccel)
            {
                pulse.x = acceleration.x;
            }
            if (Math.Abs(acceleration.y) > minAccel)
            {
                pulse.z = acceleration.y;
            }
            if (Math.Abs(acceleration.z) > minAccel)
            {
                if(this.yForce != 0)
                 pulse.y = acceleration.z*yForce;
            }

            // With minAccel 1, yForce 0.5 and acceleration (1.5, 0.3, -2), the pulse is (1.5, -1,
            // 0). With forceMagnitude 10, each ball gets an impulse of (15, -10, 0).
            if (pulse.sqrMagnitude > 0)
            {
                lastTap = Time.time;

                //target rotating the wheel
                if(SceneManager.GetActiveScene().name == "CogWheelPuzzle")
                {
                    GameObject wheel = GameObject.FindGameObjectWithTag("Cog Wheel");
                    GameObject[] triggers = GameObject.FindGameObjectsWithTag("Cog Trigger");

                    float totalSpin = 0;
                    foreach (GameObject trigger in triggers)
                    {
                        // The wheel turns about y by the sum over all triggers of clockInt minus
                        // counterInt.
                        totalSpin += trigger.GetComponent<CogwheelSpinTriggers>().clockInt - trigger.GetComponent<CogwheelSpinTriggers>().counterInt;
                    }
                    wheel.transform.Rotate(0, totalSpin, 0);
                }
            }

            //target shaking the balls
            foreach (GameObject ball in bm.Balls)
            {
                // This loop runs every frame after the delay, even when pulse is zero; null
                // entries and balls without a Rigidbody are skipped.
                if (ball != null && ball.GetComponent<Rigidbody>())
                {
                    ball.GetComponent<Rigidbody>().AddForce(pulse * forceMagnitude, ForceMode.Impulse);
                }
            }
        }
    }
}

/*
 * On a click or tap whose camera ray hits a collider, pushes each ball within forceDistance of the
 * hit point. The object named "Ship" is pushed too, if it exists and is in range. The push always
 * follows the horizontal part of gravity, not the tap direction.
 */
using UnityEngine;

public class Turnstile_TapMove : MonoBehaviour {

    public GameObject BallManager;
    private GameObject[] balls;

    public float forceMagnitude = 10;
    public float forceDistance = 5;

    void Start()
    {
        balls = BallManager.GetComponent<BallManager>().Balls;
    }

    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            foreach (GameObject ball in balls)
            {
                if (Vector3.Distance(hit.point, ball.transform.position) < forceDistance)
                {
                    // With gravity (2, -9, 1) and forceMagnitude 10, the force is (20, 0, 10),
                    // applied in the default continuous force mode.
                    ball.GetComponent<Rigidbody>().AddForce(new Vector3(Physics.gravity.x, 0, Physics.gravity.z) * forceMagnitude);
                }
            }

            if (GameObject.Find("Ship"))
            {
                GameObject ship = GameObject.Find("Ship");
                if (Vector3.Distance(hit.point, ship.transform.position) < forceDistance)
                {
                    ship.GetComponent<Rigidbody>().AddForce(new Vector3(Physics.gravity.x, 0, Physics.gravity.z) * forceMagnitude);
                }
            }
        }
    }
}

/*
 * Drops a ball into any hole it rolls over. While kinematic, it falls 0.2 per frame until it
 * reaches y -0.9, and then physics resumes there.
 */
using UnityEngine;

public class BowlingPuzzle_trapHoles : MonoBehaviour
{

    public GameObject[] holes;
    bool falling;

    public float scale;
    Rigidbody rig;
    Vector3 newPos;
    // Use this for initialization
    void Start()
    {
        scale = transform.localScale.x;
        rig = transform.gameObject.GetComponent<Rigidbody>();
        newPos = new Vector3();
    }

    // Update is called once per frame
    void Update()
    {
        if ( transform.position.y > -0.9f)
        {
            foreach (GameObject h in holes)
            {
                // Compares squared horizontal distance with the squared reach, which is a quarter
                // of this collider's radius plus the hole's: radii 0.4 and 0.5 give reach 0.6, so
                // dx 0.3, dz 0.4 (0.25 ≤ 0.36) triggers.
                if (Mathf.Pow(transform.position.x - h.transform.position.x, 2) +
                    Mathf.Pow(transform.position.z - h.transform.position.z, 2) <= (Mathf.Pow(GetComponent<SphereCollider>().radius / 4 + h.GetComponent<SphereCollider>().radius, 2)))
                {
                    falling = true;
                }
            }
        }

        if (falling)
        {
            if (transform.position.y > -0.9)
            {
                rig.isKinematic = true;
                newPos.x = transform.position.x;
                newPos.y = transform.position.y - 0.2f;
                newPos.z = transform.position.z;
                transform.position = newPos;
            }
            else
            {
                // Snapping to exactly -0.9 also fails the height check above, so the ball is not
                // trapped again while it stays there.
                rig.isKinematic = false;
                newPos.x = transform.position.x;
                newPos.y = -0.9f;
                newPos.z = transform.position.z;
                transform.position = newPos;
                falling = false;
            }
        }
    }
}

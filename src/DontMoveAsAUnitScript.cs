using UnityEngine;

public class DontMoveAsAUnitScript : MonoBehaviour
{
    private Rigidbody rb;
    public float randomInfluence;

    public float influenceLimit = 0.35f;
    public float maximumVelocityAllowed = 10; //If the ball exceeds this velocity, stop messing with it so that it doesn't act weird when it falls asleep.
    
    // Start is called before the first frame update
    void Start()
    {
        rb = this.gameObject.GetComponent<Rigidbody>();
        // Each ball gets its own fixed drift in [0, influenceLimit], so the balls don't all move
        // alike.
        randomInfluence = Random.Range(0, influenceLimit);
    }

    // Update is called once per frame
    void Update()
    {
        if (rb.velocity.magnitude < maximumVelocityAllowed)
        {
            // Pushes along only gravity's horizontal part, so straight-down gravity adds no drift.
            rb.AddForce(new Vector3(Physics.gravity.x * randomInfluence, 0, Physics.gravity.z * randomInfluence));
        }
    }
}

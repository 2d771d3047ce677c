/*
 * Acts as a hole that grabs the first Ball-tagged collider to enter it. HoldPill freezes the
 * collider's parent Pill, records its name and snaps the pill's first child onto the hole. The
 * scene's RadioTubeTrick_Victory, or failing that CanYouFeed_Victory, is then asked to check for a
 * win. While the pill is held, a steep tilt can randomly pop it out, and its collider leaving the
 * trigger releases it too. isPillInHole is the flag the victory check reads for each hole.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RadioTubeTrick_FallingPill : MonoBehaviour
{
    public bool isPillInHole;
    public float popOutLocation = .2f;
    public float popOutSensitivity = .85f;
    public float fallLocation;
    private GyroRotate gyroAccess;
    private CanYouFeed_Victory canYouFeed_Victory;
    private RadioTubeTrick_Victory radioTubeTrick_Victory;
    private string pillName;

    // Start is called before the first frame update
    void Start()
    {
        gyroAccess = FindObjectOfType<GyroRotate>();

        canYouFeed_Victory = FindObjectOfType<CanYouFeed_Victory>();
        radioTubeTrick_Victory = FindObjectOfType<RadioTubeTrick_Victory>();
    }

    void OnTriggerEnter(Collider other)
    {
        // A second ball entering an occupied hole is ignored.
        if (!isPillInHole && other.gameObject.tag == "Ball")
        {
            HoldPill(other.transform.parent.GetComponent<Pill>());

            if (radioTubeTrick_Victory)
            {
                radioTubeTrick_Victory.CheckVictory();
            }
            else if (canYouFeed_Victory)
            {
                canYouFeed_Victory.CheckVictory();
            }
            
        }
    }

    void OnTriggerStay(Collider other)
    {
        // This fires when gravity's x or z part reaches popOutSensitivity times 9.8 times
        // gravityScale in either direction. With .85 and a scale of 1, that threshold is 8.33.
        if (Physics.gravity.x <= -1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale || Physics.gravity.x >= popOutSensitivity * 9.8 * gyroAccess.gravityScale || Physics.gravity.z <= -1 * popOutSensitivity * 9.8 * gyroAccess.gravityScale || Physics.gravity.z >= popOutSensitivity * 9.8 * gyroAccess.gravityScale)
        {
            // Range upper bound is exclusive, so values run 1 to 20 and three of twenty (18, 19,
            // 20) release the pill, about 15% per physics step.
            // Only the held pill is released.
            if (other.gameObject.tag == "Ball" && other.transform.parent.name == pillName && Random.Range(1, 21) >= 18)
            {
                ReleasePill(other.transform.parent.GetComponent<Pill>());
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Only the pill recorded in HoldPill, the collider's parent, frees the hole; other balls
        // leaving are ignored.
        if (other.gameObject.tag == "Ball" && other.transform.parent.name == pillName)
        {
            ReleasePill(other.transform.parent.GetComponent<Pill>());
        }
    }

    private void HoldPill(Pill pill)
    {
        isPillInHole = true;
        pillName = pill.name;
        pill.SetIsFrozenOverride(true);

        // Only the pill's first child is repositioned, to the hole's exact position.
        Transform modelToFreeze = pill.transform.GetChild(0);

        modelToFreeze.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    private void ReleasePill(Pill pill)
    {
        isPillInHole = false;
        pill.SetIsFrozenOverride(false);

        Transform modelToUnFreeze = pill.transform.GetChild(0);

        // Release lifts that child to half a unit above the hole, keeping its x and z.
        modelToUnFreeze.position = new Vector3(modelToUnFreeze.position.x, transform.position.y + .5f, modelToUnFreeze.position.z);
    }
}

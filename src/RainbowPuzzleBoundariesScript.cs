/*
 * When a Ball-tagged object leaves this trigger, its rotation is zeroed and it is put back at the
 * previousPos from its PreviousPositionScript.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RainbowPuzzleBoundariesScript : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Ball")
        {
            other.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            other.gameObject.transform.position = other.gameObject.GetComponent<PreviousPositionScript>().previousPos;
        }
    }
}

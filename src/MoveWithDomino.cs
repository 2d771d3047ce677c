using UnityEngine;

/// <summary>
/// A ball that fell into a hole of the domino moves with that hole while holeReference is set.
/// </summary>
public class MoveWithDomino : MonoBehaviour
{
    public GameObject holeReference;
    private GameObject followedHole;
    private Vector3 lastHolePosition;

    void LateUpdate()
    {
        if (holeReference)
        {
            // Moves by as much as the hole moved since the last frame.
            if (holeReference == followedHole)
            {
                transform.position += holeReference.transform.position - lastHolePosition;
            }
            followedHole = holeReference;
            lastHolePosition = holeReference.transform.position;
        }
        else
        {
            followedHole = null;
        }
    }
}

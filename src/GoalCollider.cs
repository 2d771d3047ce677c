using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A goal trigger: isInGoal is true while a piece tagged Ball, pillCapsule or Ring is inside,
/// of the goal's type where it has one and at one of its y angles where it lists some. A disabled
/// goal counts nothing.
/// </summary>
public class GoalCollider : MonoBehaviour
{
    public bool isInGoal;
    public string type;
    public float[] yRotations;
    // How far, in degrees, a piece's y angle may be from a listed one.
    public float angleTolerance = 5;
    private List<GameObject> piecesInGoal = new List<GameObject>();

    void OnTriggerStay(Collider other)
    {
        piecesInGoal.Remove(other.gameObject);
        if (Fits(other.gameObject))
        {
            piecesInGoal.Add(other.gameObject);
        }
        UpdateIsInGoal();
    }

    void OnTriggerExit(Collider other)
    {
        piecesInGoal.Remove(other.gameObject);
        UpdateIsInGoal();
    }

    void OnDisable()
    {
        isInGoal = false;
    }

    private void UpdateIsInGoal()
    {
        piecesInGoal.RemoveAll(piece => piece == null);
        isInGoal = enabled && piecesInGoal.Count > 0;
    }

    private bool Fits(GameObject piece)
    {
        if (!(piece.tag == "Ball" || piece.tag == "pillCapsule" || piece.tag == "Ring"))
        {
            return false;
        }
        if (!string.IsNullOrEmpty(type) && (!piece.GetComponent<BallType>() || piece.GetComponent<BallType>().type != type))
        {
            return false;
        }
        if (yRotations == null || yRotations.Length == 0)
        {
            return true;
        }
        foreach (float yRotation in yRotations)
        {
            // The difference is wrapped into -180 to 180, so 359 and 1 are two degrees apart.
            float difference = (piece.transform.eulerAngles.y - yRotation) % 360;
            if (difference > 180) difference -= 360;
            if (difference < -180) difference += 360;
            if (Mathf.Abs(difference) <= angleTolerance)
            {
                return true;
            }
        }
        return false;
    }
}

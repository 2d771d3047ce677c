using UnityEngine;

/// <summary>
/// Keeps a fast body from passing through a collider between two physics steps: a ray from the
/// last position to the new one that hits something puts the body back in front of it.
/// </summary>
public class DontGoThroughThings : MonoBehaviour
{
    // How far in front of the hit point the body is put back.
    public float skinWidth = 0.1f;
    private Vector3 previousPosition;
    private int layerMask;

    void Start()
    {
        previousPosition = transform.position;
        // The body's own layer is left out, so the ray does not stop on the body itself.
        layerMask = ~(1 << gameObject.layer);
    }

    void FixedUpdate()
    {
        Vector3 movement = transform.position - previousPosition;
        RaycastHit hitInfo;
        if (movement.magnitude > 0 && Physics.Raycast(new Ray(previousPosition, movement), out hitInfo, movement.magnitude, layerMask)
            && !hitInfo.collider.isTrigger)
        {
            transform.position = hitInfo.point - movement.normalized * skinWidth;
        }
        previousPosition = transform.position;
    }
}

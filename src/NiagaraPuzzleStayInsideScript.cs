using UnityEngine;

/// <summary>
/// Keeps a ball inside the Niagara board: reaching x ±xLimit or z ±zLimit snaps it one unit back
/// inside. It is disabled while the ball is down a hole.
/// </summary>
public class NiagaraPuzzleStayInsideScript : MonoBehaviour
{
    public float xLimit = 10;
    public float zLimit = 10;

    void Update()
    {
        Vector3 pos = transform.position;
        if (pos.x >= xLimit)
        {
            pos.x = xLimit - 1;
        }
        if (pos.x <= -xLimit)
        {
            pos.x = -xLimit + 1;
        }
        if (pos.z >= zLimit)
        {
            pos.z = zLimit - 1;
        }
        if (pos.z <= -zLimit)
        {
            pos.z = -zLimit + 1;
        }
        transform.position = pos;
    }
}

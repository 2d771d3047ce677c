using UnityEngine;

/// <summary>
/// A position as plain numbers, so it can be written to JSON.
/// </summary>
[System.Serializable]
public struct VectorStruct
{
    public float x;
    public float y;
    public float z;

    public VectorStruct(Vector3 vector)
    {
        x = vector.x;
        y = vector.y;
        z = vector.z;
    }
}

/*
 * Gives a ball a type string, which starts empty.
 */
using UnityEngine;

public class BallType : MonoBehaviour {

    public string type = string.Empty;
}

/*
 * Carries a single public int, size, for other components to read.
 */
using UnityEngine;

public class IsCorrectSizeScript : MonoBehaviour {


    public int size;
 
}

/*
 * Declares fields for tapping, dragging and placing objects. Every method body is empty, so adding
 * this component changes no behaviour.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{



    public GameObject test;
    private bool objectDrag;
    private Vector3 tapPos;
    private GameObject selectedObject;
    public bool shouldPlace;

    // Use this for initialization
    void Start()
    {

    }


    void Update()
    {

    }

    public void CreateTappedObject()
    {
    }
    public void MoveObject()
    {
    }
}
